/*
 * Tints a GUITexture button while any touch presses on it and restores its original colour when
 * none does. A finished touch on it can latch the highlight by setting selected, which OnDisable
 * clears. While acceptInput is false, only unselected buttons are reset to the original colour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HighlightButton : MonoBehaviour
{

    public Color selectedColor = new Color(0.75F, 0.80F, 0.88F, 0.76F);
    public bool stayHighlightedAfterSelection = true;
    public bool stayHighlightedOnlyOnUp = false;

    private  Color origColor;
    public bool selected = false;

    private bool alwaysTrue = true;
    
    public bool acceptInput = true;
    
    virtual public void  Start (){
        // The restore colour is whatever the texture has at Start.
        origColor = guiTexture.color;
        acceptInput = true;
    }

	virtual public void OnDisable(){
		selected = false;
	}

    virtual public void  Update (){
        if(!acceptInput)
        {
            if(!selected) guiTexture.color = origColor;
            return;
        }
        
        bool touchThisFrame = false;
        
        
        foreach (Touch touch in Input.touches)
		{


			// Began, Moved and Stationary touches count as pressing.
			if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
			{
				if (guiTexture.HitTest(touch.position))
			    {
			        guiTexture.color = selectedColor;
			        touchThisFrame = true;
			    }
			}
			
			
        }
        
        // The reset runs before the Ended pass, so a release on the button this frame re-tints it
        // and latches selected.
        if(!touchThisFrame && !selected)
            guiTexture.color = origColor;
        
            foreach (Touch touch in Input.touches)
    		{


    			if (touch.phase == TouchPhase.Ended)
    			{
    				if (guiTexture.HitTest(touch.position))
    			    {
    			        // With stayHighlightedAfterSelection off, a release leaves selected false,
    			        // so the next frame restores the original colour.
    			        if(stayHighlightedAfterSelection)
                        {
    			            guiTexture.color = selectedColor;
                            selected = true;
                        }
    			    }
    			}
    			
    			
            }
    }

    virtual public void Main() {}
}
