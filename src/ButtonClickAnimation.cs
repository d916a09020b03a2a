/*
 * Plays a press animation on a UI button: a quick grow-and-settle bounce, an optional flash of an
 * overlay image, and a click sound. OnPointerDown first drops presses that should not react, then
 * removes iTween components already on the object so repeated taps restart the bounce instead of
 * stacking tweens. The overlay is lined up with the button and its alpha is driven by iTween
 * calling Fade by name. OnDisable puts the scale back to one so a button hidden mid-bounce does
 * not keep an enlarged size.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonClickAnimation : MonoBehaviour,IPointerUpHandler,IPointerDownHandler{
	private Image _img;

	public Image mImg_overlay;
	void Start(){
		_img = GetComponent<Image>();
	}

	public void OnPointerDown(PointerEventData eventData){

        // Both Image and Button are fetched on every press, so this object must carry both
        // components or the check fails with a null reference.
        if (!GetComponent<Image>().raycastTarget || 
            !GetComponent<Button>().IsInteractable())
        {
            return;
        }

        // The None state is set by CameraHandler while a car swap is running, so buttons stay
        // inert until ActivateChangeGroup restores CarSelection.
        if (StaticVariables.enum_MenuState == e_MenuState.None)
        {
            return;
        }

		if(GetComponent<iTween>()){
			iTween[] t_tweens = GetComponents<iTween>();
			// Iterates from the last component down while destroying each one.
			for(int i = t_tweens.Length -1; i >= 0; i--)
			{
				Destroy(t_tweens[i]);
			}
		}

        if (mImg_overlay)
        {
            OverlayPosition();
        }

        iTween.ScaleTo(this.gameObject,iTween.Hash("x", 1.05f, "y", 1.05f, "time", .5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		// The return to scale 1 begins 0.25 s in, overlapping the second half of the 0.5 s grow
		// tween.
		iTween.ScaleTo(this.gameObject,iTween.Hash("y", 1f   , "x", 1f   , "time", .5f, "delay", .25, "easetype", iTween.EaseType.easeOutElastic));

		if (SoundManager.staticscript != null) {
			SoundManager.staticscript.ButtonSound ();
		}
			
	}
	public void OnPointerUp(PointerEventData eventData){
	}

    public void OverlayPosition()
    {
        // Uses _img, which Start assigns, so a press must not arrive before Start has run.
        mImg_overlay.rectTransform.pivot = _img.rectTransform.pivot;
        mImg_overlay.rectTransform.anchoredPosition = _img.rectTransform.anchoredPosition;
        iTween.ScaleTo(mImg_overlay.gameObject, iTween.Hash("x", 1.05f, "y", 1.05f, "time", .5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(mImg_overlay.gameObject, iTween.Hash("y", 1f, "x", 1f, "time", .5f, "delay", 0, "easetype", iTween.EaseType.easeOutBack));

        // Alpha rises 0 to 0.75 over 0.5 s, then a second tween starting at 0.25 s runs 0.75 back
        // to 0 over 0.75 s; both call Fade by name.
        iTween.ValueTo(this.gameObject, iTween.Hash("From", 0, "To", 0.75f, "OnUpdate", "Fade",
            "OnUpdateTarget", this.gameObject, "Time", .5f, "delay", 0, "EaseType", iTween.EaseType.easeInOutSine));

        iTween.ValueTo(this.gameObject, iTween.Hash("From", 0.75f, "To", 0, "OnUpdate", "Fade",
            "OnUpdateTarget", this.gameObject, "Time", .75f, "delay", .25f, "EaseType", iTween.EaseType.easeInOutSine));
    }
	public void Fade(float _alpha)
	{
        mImg_overlay.color = new Color(mImg_overlay.color.r, mImg_overlay.color.g, mImg_overlay.color.b, _alpha);
	}

    public void FadeIcon(float _alpha)
    {
		_img.color = new Color(_img.color.r, _img.color.g, _img.color.b, _alpha);
    }


	void OnDisable(){
		// Removes the first iTween component found and then snaps the scale to (1,1,1).
		if(gameObject.GetComponent<iTween>())

			Destroy(gameObject.GetComponent<iTween>());

		gameObject.transform.localScale = Vector3.one;
	}

}
