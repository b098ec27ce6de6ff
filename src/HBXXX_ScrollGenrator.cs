/*
 * Builds one button per ItemImageList sprite under SetToChild at Start, and each button forwards
 * its 1-based position to methodName on ScriptObject via SendMessage.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HBXXX_ScrollGenrator : MonoBehaviour {
    public GameObject ScrollItemPrefab;

    public bool IsChildSpriteChange;
    public GameObject SetToChild;

    public  Sprite[] ItemImageList;
    public GameObject ScriptObject;
    public string methodName;
    int index=0,previous=0;


    void Start()
    {
        // A do-while runs its body before testing, so without this guard an empty list would read
        // ItemImageList[0] and throw.
        if (ItemImageList.Length > 0)
        { 
            do
            {
          
                index++;
                var obj = Instantiate(ScrollItemPrefab);
                obj.transform.SetParent(SetToChild.transform);

                if (IsChildSpriteChange)
                {
                    obj.transform.GetChild(0).GetComponent<Image>().sprite = ItemImageList[index - 1];
                }
                else
                {
                    obj.GetComponent<Image>().sprite = ItemImageList[index - 1];
                }
                // SetParent keeps world scale by default, so local scale is reset to one here.
                obj.GetComponent<RectTransform>().localScale = Vector3.one;
                obj.name = ItemImageList[0].name + index;
                // Each button needs its own copy of index; capturing index itself would give every
                // button the final count.
                int temp = index;

                obj.GetComponent<Button>().onClick.AddListener(() => ButtonClick( temp));

            } while (index < ItemImageList.Length);

        }
    }
    public void ButtonClick(int val)
    {
        ScriptObject.SendMessage(methodName,val);
    }
}
