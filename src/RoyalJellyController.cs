/*
 * Keeps one royal jelly image on the Canvas through static state. Initailize must run first to
 * find the Canvas and load the prefab.
 */
using UnityEngine;

public class RoyalJellyController : MonoBehaviour
{
    private static GameObject royalJellyImg;
    private static GameObject canvas;
    private static GameObject jellyInstance;

    public static void Initailize() {
        canvas = GameObject.Find("Canvas");

        if(!royalJellyImg) {
            royalJellyImg = Resources.Load<GameObject>("Prefabs/RoyalJellyImg");
        }
    }

    public static void CreateJellyImg() {
        // Destroyed objects compare false, so a new copy is made after DestoryJellyImg.
        if(!jellyInstance) {
            jellyInstance = Instantiate(royalJellyImg);
        }else { }

        jellyInstance.transform.SetParent(canvas.transform, false);
    }

    public static void DestoryJellyImg() {     
        Destroy(jellyInstance);
    }
}
