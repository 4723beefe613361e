/*
 * Cycles a half-transparent GUI texture color one step per frame over a 30-frame loop: green to
 * yellow, yellow to red, then red back to green.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_guitext : MonoBehaviour
{
    public int colortype = 1;

    public virtual void Update()
    {
        colortype++;
        if (colortype > 30)
        {
            colortype = 1;
        }
        if (colortype <= 10)
        {
            guiTexture.color = new Color(0.1f * colortype, 1f, 0f, 0.5f);
        }
        else if (colortype <= 20)
        {
            // Green drops by 0.1 per step; e.g. 15 gives (1, 0.5, 0), orange.
            guiTexture.color = new Color(1f, 1f - 0.1f * (colortype - 10), 0f, 0.5f);
        }
        else if (colortype <= 30)
        {
            guiTexture.color = new Color(1f - 0.1f * (colortype - 20), 0.1f * (colortype - 20), 0f, 0.5f);
        }
    }

    public static void Main()
    {
    }
}
