/*
 * Shows the adventure start or result popup, switching which buttons, heading and star sprites are
 * visible by panel type.
 */
using UnityEngine;

public class AdventuresPanel : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	/// <summary>
	/// The start panel shows the heading and hides the stars, home and restart; the failed and
	/// completed panels show the stars and those buttons, and the failed panel also hides play.
	/// </summary>
	public void Init(Constants.AdventuresPanelType type, string title, string heading, string desc, int totalStars)
	{
		gameObject.SetActive(true);
		titleLabel.text = title;
		descriptionLabel.text = desc;
		if (type == Constants.AdventuresPanelType.kAdventuresPanelStart)
		{
			homeButton.gameObject.SetActive(false);
			restartButton.gameObject.SetActive(false);
			headingLabel.gameObject.SetActive(true);
			for (int i =0; i < stars.Length; i++)
			{
				stars[i].gameObject.SetActive(false);
			}
			
			headingLabel.text = heading;
		}
		else
		{
			homeButton.gameObject.SetActive(true);
			restartButton.gameObject.SetActive(true);
			if (type == Constants.AdventuresPanelType.kAdventuresPanelFailed)
			{
				playButton.gameObject.SetActive(false);
			}
			for (int i =0; i < stars.Length; i++)
			{
				stars[i].gameObject.SetActive(true);
			}
			
			headingLabel.gameObject.SetActive(false);
			for (int i =0; i < stars.Length; i++)
			{
				string val = stars[i].spriteName;
				// Stars beyond totalStars get the "_Background" sprite; with 3 stars and
				// totalStars 2, only index 2 is switched (2+1 > 2).
				if (i + 1 > totalStars)
				{
					val += "_Background";
				}
				stars[i].spriteName = val;
			}
		}
	}
	
	public UILabel titleLabel;
	public UILabel headingLabel;
	public UILabel descriptionLabel;
	public UISprite[] stars;
	public UIButton restartButton;
	public UIButton homeButton;
	public UIButton playButton;
}
