/*
 * Static helpers that spawn popup texts. Initailize caches the Canvas and loads the two
 * FloatingText prefabs from Resources, once each. Each Create call instantiates one prefab under
 * the Canvas, keeping its local layout, and sets its text. Initailize must run before any Create
 * call.
 */
using UnityEngine;

public class FloatingTextController : MonoBehaviour 
{
    private static FloatingText popupText;
    private static FloatingText jellyPopUpText;
    private static GameObject canvas;
    // Use this for initialization
    public static void Initailize()
    {
        canvas = GameObject.Find("Canvas");
        if (!popupText)
        {
            popupText = Resources.Load<FloatingText>("Prefabs/PopUpTextParent");
        }
        if (!jellyPopUpText)
        {
            jellyPopUpText = Resources.Load<FloatingText>("Prefabs/PopUpTextParent2");
        }
    }

    public static void CreateFloatingText(string text)
    {
        FloatingText instance = Instantiate(popupText);
        instance.transform.SetParent(canvas.transform, false);
        instance.SetText(text);
    }

    public static void CreateFloatingText2(string text)
    {
        FloatingText instance = Instantiate(jellyPopUpText);
        instance.transform.SetParent(canvas.transform, false);
        instance.SetText(text);
    }
}
