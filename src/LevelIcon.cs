/*
 * Level button in the level-select grid. LevelSelect sets level and starCount, then calls SetLock
 * or SetUnLock to show the padlock, or the number and earned stars. Clicking an unlocked icon
 * plays a click sound, stores the level in user data and loads the ingame scene through the
 * Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class LevelIcon : MonoBehaviour {

    public Text levelText;

    public Image lockimage;

    public Sprite[] starSprites;

    public Image star;

    public int level;

    public int starCount;

    public bool islock;

    public Image[] stars;

	// Use this for initialization
	void Start () {
	
	}


    public void SetLock()
    {
        islock = true;
        lockimage.gameObject.SetActive(true);
        // Scaling to zero hides the star frame without deactivating it, and SetUnLock restores it
        // to one.
        star.transform.localScale = Vector3.zero;
        levelText.text = string.Empty;
        ShowStarNum(0);
    }

    public void SetUnLock()
    {
        islock = false;
        lockimage.gameObject.SetActive(false);
        star.transform.localScale = Vector3.one;
        levelText.enabled = true;
        levelText.text = string.Empty + level;
        ShowStarNum(starCount);
    }

    /// <summary>
    /// Enables the first num star images and disables the rest. With three images and num 2, the
    /// first two show. Any num at or above the array length lights them all.
    /// </summary>
    void ShowStarNum( int num)
    {
        for (int i = 0; i < stars.Length ; i++)
        {
            if (i < num)
            {
                stars[i].enabled = true;
            }
            else
            {
                stars[i].enabled = false;
            }
        }
    }

    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (!islock)
        {
            Main.Sington().GetUserData().nowlevel = level;
            Loading.LoadScene("ingame", "Loading");
        }

    }


}
