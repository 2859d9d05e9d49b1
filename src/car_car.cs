/*
 * Spawns one of four car prefabs at random every 3 seconds, starting 4 seconds after Start. Each
 * car is placed 200 units ahead of this object in z, at a random x and a y of -10.
 */
using UnityEngine;
[System.Serializable]
public class car_car : MonoBehaviour {
	public GameObject car1;
	private GameObject car;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public bool open;

	public int random_car;
	
	private float x_value;
	private float y_value;
	private int car_type;
	
	private float x_2_value;
	private float y_2_value;
	private int z_2_value;
	
	private float x_3_value;
	private float y_3_value;
	private int z_3_value;
	
	private float x_4_value;
	private float y_4_value;
	private int z_4_value;
	
    public void Start () {
		InvokeRepeating("create_car",4,3);
	}
   
    public void create_car () {
		
		// With int arguments Random.Range excludes the max, so x is an int from 55 to 159 and
		// car_type is 0 to 3.
		x_value=Random.Range(55,160);
		y_value=transform.position.z+150;
		// car_type picks the car model, from 0 to 3.
		car_type=Random.Range(0,4);
		
		
		// Each car is turned 90 degrees about y, and car is overwritten with the newest spawn.
		if(car_type==0)
		       car=(GameObject)Instantiate(car1,new Vector3(x_value,-10,transform.position.z+200),Quaternion.Euler(0,90,0));
		else if(car_type==1)
		       car=(GameObject)Instantiate(car2,new Vector3(x_value,-10,transform.position.z+200),Quaternion.Euler(0,90,0));
		else if(car_type==2)
		       car=(GameObject)Instantiate(car3,new Vector3(x_value,-10,transform.position.z+200),Quaternion.Euler(0,90,0));
		else if(car_type==3)
		       car=(GameObject)Instantiate(car4,new Vector3(x_value,-10,transform.position.z+200),Quaternion.Euler(0,90,0));
	}
    public void Update () {
	}
}
