/*
 * Four jump movement-transfer modes with explicit integer values 0 through 3, where None is the
 * default.
 */
using UnityEngine;

[System.Serializable]
public enum FPSMovementTransferOnJump
{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
