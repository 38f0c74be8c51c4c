/*
 * Routes in-game button presses to the shared GameController, the camera and the ad manager.
 */
using UnityEngine;

public class GameplayClickHandler : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	/// <summary>
	/// Attack and pause are ignored until the game has started and while CanInteract is false.
	/// </summary>
	public void AttackClicked()
	{
		if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
		{
			GameController.SharedController().player.Attack();
		}
	}
	
	public void PauseClicked()
	{
		if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
		{
			GameController.SharedController().PauseGame(true);
		}
	}
	
	public void HomeClicked()
	{
		GameController.SharedController().HomePressed();
	}
	
	public void RestartClicked()
	{
		GameController.SharedController().RestartPressed();
	}
	
	/// <summary>
	/// Resume uses the opposite check and acts only when CanInteract is false and the game has
	/// started.
	/// </summary>
	public void ResumeClicked()
	{
		if (! GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
		{
			GameController.SharedController().PauseGame(false);
		}
	}
	
	public void AdventuresPlayClicked()
	{
		GameController.SharedController().AdventuresPlayClicked();
	}
	
	public void UpgradesClicked()	
	{
		GameController.SharedController().UpgradesPressed();
	}

	public void CameraClicked()
	{
		Camera.main.GetComponent<KTCamera>().SwitchCamera();
	}

	/// <summary>
	/// Shows an interstitial, subject to AdManager's platform and pro-version checks.
	/// </summary>
	public void MoreGamesClicked()
	{
		AdManager.ShowInterstitial();
	}
}
