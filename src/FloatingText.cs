/*
 * Shows a popup text on its Animator's Text component and destroys itself when the current layer-0
 * clip ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingText : MonoBehaviour 
{

    public Animator animator;

    void Start()
    {
        AnimatorClipInfo[] clipInfo = animator.GetCurrentAnimatorClipInfo(0);
        Destroy(gameObject, clipInfo[0].clip.length);
    }

    public void SetText (string text)
    {
        animator.GetComponent<Text>().text = text;
    }
}
