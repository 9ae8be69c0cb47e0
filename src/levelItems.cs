/*
 * One tile of the level select: it shows its star count and number, greyed while the previous
 * level has no stars, and on click selects its level and locks or unlocks Next the same way.
 */
using UnityEngine;

public class levelItems : MonoBehaviour {
	
	public UILabel starsLabel;
	public UILabel levelNumberLabel;
	public int levelProgress = 0;
	public int levelID = 0;
	
	int p_levelProgress = 0;
	int p_levelID = 0;
	
	
	public void SetStars (int num) {
		// Expects a levelProgressSet three transforms up, whose levels array holds the tiles in
		// order.
		levelProgressSet progressSet = gameObject.transform.parent.parent.parent.GetComponent<levelProgressSet>();
		
		starsLabel.text = string.Empty;
		levelProgress = num;
		
		// levelID is 1-based: level 3 checks levels[1], which is level 2's tile, and level 1 has
		// no predecessor so it is always open.
		if (levelID != 1) {
			if (progressSet.levels[levelID-2].levelProgress == 0) {
				levelNumberLabel.color = new Vector4(53f/255f, 53f/255f, 53f/255f, 1);
			}else{
				levelNumberLabel.color = new Vector4(1, 1, 1, 1);
			}
		}else {
			levelNumberLabel.color = new Vector4(1, 1, 1, 1);
		}
		
		
		for (int i = 0; i< num; i++) {
			if (i != num - 1) {
				starsLabel.text += "•";
			}else{
				starsLabel.text += "•";
			}
		}
	}
	
	void OnClick () {
		levelProgressSet progressSet = gameObject.transform.parent.parent.parent.GetComponent<levelProgressSet>();
		progressSet.levelNum.text = levelID.ToString();
		// Stored zero-based, so level 1 becomes activeLevel 0.
		MainMenu.activeLevel = levelID-1;

		if (levelID != 1) {
			if (progressSet.levels[levelID-2].levelProgress == 0) {
				progressSet.lockSprite.SetActive(true);
				progressSet.NextButton.isEnabled = false;
			}else{
				progressSet.lockSprite.SetActive(false);
				progressSet.NextButton.isEnabled = true;
			}
		}else{
			progressSet.lockSprite.SetActive(false);
			progressSet.NextButton.isEnabled = true;
		}
	}
}
