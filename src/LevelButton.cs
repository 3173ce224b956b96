/*
 * Shows one level's button as locked or unlocked, with its number and star graphic. Lock and
 * Unlock set the background frame and visibility, then share Setup to fill in stars and number.
 */
using UnityEngine;

public class LevelButton : IF_Container
{
	public IF_Text number;
    public IF_Button3D button;
    public IF_ImageMulti1x1 back;
    public IF_ImageMulti1x1 stars;
    public Vector2 inTangent = -Vector2.up;
    public Vector2 outTangent = Vector2.up;

    public void Lock(int number = 0, int starCount = -1)
    {
        back.SetIndex(0);
        stars.gameObject.SetActive(false);
        this.number.gameObject.SetActive(false);
        Setup(number, starCount);
    }

    public void Unlock(int number = 0, int starCount = -1)
    {
        back.SetIndex(1);
        // Stars stay visible for any count below 4, including the default -1, which leaves the
        // frame unchanged.
        stars.gameObject.SetActive(starCount < 4);
        this.number.gameObject.SetActive(true);
        Setup(number, starCount);
    }

    private void Setup(int number = 0, int starCount = -1)
    {
        // Only counts 0 to 3 select a star frame; a number of 0 or less keeps the existing text.
        if (starCount >= 0 && starCount < 4) stars.SetIndex(starCount);
        if (number > 0) this.number.SetText(number.ToString());
    }
}
