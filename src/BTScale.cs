/*
 * Resizes this UI element every frame by the parent's scale against a 1032 by 600 reference.
 */
using UnityEngine;
using UnityEngine.UI;


public class BTScale : MonoBehaviour {

    public RectTransform parentsize;
    public float realwidth;
    public float realheight;
    // Update is called once per frame
    void Update()
    {
        float WidthRatio = parentsize.rect.width / 1032;
        float HeightRatio = parentsize.rect.height / 600;
        float valworkingratio = 0;
        // The smaller ratio keeps both dimensions inside the parent. For example, a 2064 by 900
        // parent gives ratios 2 and 1.5, so a realwidth of 100 becomes 150.
        if (WidthRatio < HeightRatio)
        {
            valworkingratio = WidthRatio;
        }
        else
        {
            valworkingratio = HeightRatio;
        }

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth * valworkingratio, realheight * valworkingratio);
    }

}
