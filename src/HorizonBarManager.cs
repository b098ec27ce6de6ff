/*
 * Slides a bar in or out along Y or X over 0.5 s, to fixed in and out coordinates set in the
 * Inspector. Objects with an Image are moved by RectTransform anchored position, and all others by
 * local position.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HorizonBarManager : MonoBehaviour
{
    public float barInY;
    public float barOutY;
    public float barInX;
    public float barOutX;

    public void SetIn()
    {
        
        // The Image check picks the coordinate space: barInY is an anchored Y for UI bars and a
        // local Y for scene objects.
        if (gameObject.GetComponent<Image>())
        {
            Debug.Log("SetIn");
            gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(barInY, 0.5f);
        }
        else
        {
            gameObject.transform.DOLocalMoveY(barInY, 0.5f);
        }
    }

    public void SetOut()
    {
        if (gameObject.GetComponent<Image>())
        {
            gameObject.transform.GetComponent<RectTransform>().DOAnchorPosY(barOutY, 0.5f);
        }
        else
        {
            gameObject.transform.DOLocalMoveY(barOutY, 0.5f);
        }
    }
    /// <summary>
    /// Same as SetIn, but on X using barInX.
    /// </summary>
    public void SetInX()
    {

        if (gameObject.GetComponent<Image>())
        {
            Debug.Log("SetIn");
            gameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(barInX, 0.5f);
        }
        else
        {
            gameObject.transform.DOLocalMoveX(barInX, 0.5f);
        }
    }

    public void SetOutX()
    {
        if (gameObject.GetComponent<Image>())
        {
            gameObject.transform.GetComponent<RectTransform>().DOAnchorPosX(barOutX, 0.5f);
        }
        else
        {
            gameObject.transform.DOLocalMoveX(barOutX, 0.5f);
        }
    }
}
