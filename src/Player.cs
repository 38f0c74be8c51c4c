/*
 * Attack sets the attacking state and reads attackType from Controller before calling
 * Controller.SetPlayerAttackType.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public void Attack()
	{
		state = Constants.PlayerState.kPlayerAttacking;
		attackType = Controller.GetPlayerAttackType();
		Controller.SetPlayerAttackType();
	}

	public Constants.PlayerState state;
	public int attackType;
}
