/*
 * Cycles a set of level preview images on a menu with a cross-fade. The next and previous handlers
 * pick a new index that wraps around, and Update then calls fadeInOut every frame until the old
 * image has faded out and the new one has faded in. The isChangeLevel gate ignores clicks while a
 * transition runs, and the static levelIndex carries the choice over when the menu is rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

    public GameObject[] level_Sprite;
    /// <summary>
    /// Phase flag for fadeInOut: true while the old image fades out, false while the new one fades
    /// in.
    /// </summary>
    private bool isFadeIn = true;
    private bool isFadeOut;
    /// <summary>
    /// Cleared by the click handlers and set again only when fadeInOut finishes, so a second click
    /// during a fade is ignored.
    /// </summary>
    private bool isChangeLevel = true;
    private int prevIndex;


    /// <summary>
    /// Static, so it outlives this component and Start can restore it.
    /// </summary>
    private static int levelIndex = 0;

    // Use this for initialization
    void Start () {
        // A rebuilt menu shows the level chosen in the last one.
        for (int i = 0; i < level_Sprite.Length; i++)
            level_Sprite[i].SetActive(i == levelIndex);
    }
	
	// Update is called once per frame
	void Update () {
        if (isFadeOut == true)
        {
            fadeInOut();
        }
	}

    public void nextBtnClicked_Level()
    {
        if (isChangeLevel == true)
        {
            prevIndex = levelIndex;
            // Wraps past the end: with four images, index 3 goes to 0.
            if(levelIndex < level_Sprite.Length - 1)
                levelIndex++;
            else
                levelIndex = 0;
            isFadeOut = true;
            isChangeLevel = false;
        }
    }

    public void previousBtnClicked_Level()
    {
        if (isChangeLevel == true)
        {
            prevIndex = levelIndex;
            // Wraps below zero: index 0 goes to the last image.
            if (levelIndex > 0)
                levelIndex--;
            else
                levelIndex = level_Sprite.Length - 1;
            isFadeOut = true;
            isChangeLevel = false;
        }
    }

    void fadeInOut()
    { 
        // Alpha steps by 0.05 per call, which is once per frame, so a fully opaque image takes
        // about 20 frames to fade and the speed depends on the frame rate. Only the parent's alpha
        // is tested, and its first child is stepped alongside it.
        if (level_Sprite[prevIndex].GetComponent<Image>().color.a > 0 && isFadeIn==true)
        {
            level_Sprite[prevIndex].GetComponent<Image>().color = new Color(level_Sprite[prevIndex].GetComponent<Image>().color.r, level_Sprite[prevIndex].GetComponent<Image>().color.g, level_Sprite[prevIndex].GetComponent<Image>().color.b, level_Sprite[prevIndex].GetComponent<Image>().color.a - 0.05f);
            level_Sprite[prevIndex].transform.GetChild(0).GetComponent<Image>().color = new Color(level_Sprite[prevIndex].transform.GetChild(0).GetComponent<Image>().color.r, level_Sprite[prevIndex].transform.GetChild(0).GetComponent<Image>().color.g, level_Sprite[prevIndex].transform.GetChild(0).GetComponent<Image>().color.b, level_Sprite[prevIndex].transform.GetChild(0).GetComponent<Image>().color.a - 0.05f);
        }
        else if(isFadeIn==true)
        {
            // Swap point: the new image is set to alpha 0 before it is shown so it never appears
            // opaque, and only then is the old one hidden.
            isFadeIn = false;
            level_Sprite[levelIndex].GetComponent<Image>().color = new Color(level_Sprite[levelIndex].GetComponent<Image>().color.r, level_Sprite[levelIndex].GetComponent<Image>().color.g, level_Sprite[levelIndex].GetComponent<Image>().color.b, 0f);
            level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color = new Color(level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color.r, level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color.g, level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color.b, 0f);
            level_Sprite[levelIndex].SetActive(true);
            level_Sprite[prevIndex].SetActive(false);
        }
        // This also runs in the same call as the swap, so the fade-in starts on that frame. It
        // stops once alpha passes 1, after about 21 steps.
        if(level_Sprite[levelIndex].GetComponent<Image>().color.a <=1 && isFadeIn == false)
        {
            level_Sprite[levelIndex].GetComponent<Image>().color = new Color(level_Sprite[levelIndex].GetComponent<Image>().color.r, level_Sprite[levelIndex].GetComponent<Image>().color.g, level_Sprite[levelIndex].GetComponent<Image>().color.b, level_Sprite[levelIndex].GetComponent<Image>().color.a + 0.05f);
            level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color = new Color(level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color.r, level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color.g, level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color.b, level_Sprite[levelIndex].transform.GetChild(0).GetComponent<Image>().color.a + 0.05f);
        }
        else if(isFadeIn == false)
        {
            // The transition is done, so both phase flags are reset and the click gate reopens.
            isFadeOut = false;
            isFadeIn = true;
            isChangeLevel = true;
        }
    }

}
