/*
 * Lets callers switch on or off one Animator bool parameter, named by the chosen enum value, to
 * start or end an animation.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class AnimatorController : MonoBehaviour 
{
    public ConstantsManager.ANIMATION_PARAMETERS PARAMETER;
    private Animator animatorController { get { return GetComponent<Animator>(); } }
    public void StartAnimation() 
    {
        animatorController.SetBool(PARAMETER.ToString(), true);
    }

    public void EndAnimation()
    {
        animatorController.SetBool(PARAMETER.ToString(), false);
    }
}
