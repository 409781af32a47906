/*
 * Each frame, copies Loading.value, taken as 0 to 1, onto a fill image and a percent label; either
 * may be left unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingAnimate : MonoBehaviour
{
    public Loading loading;
	public RectTransform car;
    public Image loadingFillImage;
    public Text loadingHundredPercentText;

    void Start()
    {
        FreshState(0);
    }

    void Update()
    {
        FreshState(loading.value);
    }

    public void FreshState(float value)
    {
        if (loadingFillImage != null)
        {
            loadingFillImage.fillAmount = value;
        }
        if (loadingHundredPercentText != null)
        {
            // Truncates rather than rounds: 0.456 shows as 45%.
            loadingHundredPercentText.text = ((int)(value * 100)).ToString() + "%";
        }
    }
}
