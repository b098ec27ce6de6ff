using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading screen's fade, on the LoadingCanvas prefab: its image fades in over the scene and out
/// again.
/// </summary>
public class FadeScreen : MonoBehaviour
{
    public void FadeInLoadingScreen(float time)
    {
        GetComponentInChildren<Image>().DOFade(1, time);
    }

    public void FadeOutLoadingScreen(float time)
    {
        GetComponentInChildren<Image>().DOFade(0, time);
    }
}
