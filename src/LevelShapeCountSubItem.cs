/*
 * One shape slot; each Init sets its visibility and gives it a random sprite, sized to the
 * sprite's native size, and a random color from the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelShapeCountSubItem : MonoBehaviour {
	
	public Image shapeImage;
	
	public void Init (bool show, LevelShapeCount lsc) {
		shapeImage.enabled = show;
		shapeImage.sprite = lsc.GetRandomSprite ();
        shapeImage.SetNativeSize();
        shapeImage.color = lsc.GetRandomColor();
    }
	
	public bool IsShow(){
		return shapeImage.enabled;
	}
}
