/*
 * Plays a frame-by-frame sprite animation on this object's UI Image, with the frame set chosen by
 * CurEffMode. Awake loads the frames once from Resources. ShowEffect activates the object and
 * restarts the EffectAnimation coroutine. The coroutine swaps frames on a fixed delay and then
 * hides the object through StopEffect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EffectImageManager : MonoBehaviour
{
    public EffectMode CurEffMode;

    private UnityEngine.UI.Image EffectImage;
    private Sprite[]             arrEffectSprite;

    private void Awake() 
    {
        EffectImage = GetComponent<UnityEngine.UI.Image>();
        // The mode is read only here, so changing CurEffMode after Awake does not change the
        // loaded frames.
        switch(CurEffMode)
        {
            case EffectMode.Destroy:
                arrEffectSprite = Resources.LoadAll<Sprite>("Effect/DestroyEffect");
                break;
            case EffectMode.MissionClear:
                arrEffectSprite = Resources.LoadAll<Sprite>("Effect/MissionClearEffect");
                break;
            case EffectMode.ItemBtn:
                arrEffectSprite = Resources.LoadAll<Sprite>("Effect/ItemButtonEffect");
                break;
            case EffectMode.Joker:
                arrEffectSprite = Resources.LoadAll<Sprite>("Effect/JokerEffect");
                break;
            case EffectMode.DeleteCard:
                var arrSprite1 = Resources.LoadAll<Sprite>("Effect/DeleteCardEffect01");
                var arrSprite2 = Resources.LoadAll<Sprite>("Effect/DeleteCardEffect02");
                // Joins two folders into one sequence; with 10 and 8 frames the array holds 18,
                // and the second set starts at index 10.
                arrEffectSprite = new Sprite[arrSprite1.Length + arrSprite2.Length];
                for(int i=0; i<arrSprite1.Length; i++)
                    arrEffectSprite[i] = arrSprite1[i];
                int nIdx = arrSprite1.Length;
                for(int i=0; i<arrSprite2.Length; i++)
                {
                  arrEffectSprite[nIdx] = arrSprite2[i];
                  nIdx++;
                }
                break;
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    
    public void ShowEffect() 
    {
        this.gameObject.SetActive(true);
        // Stopping first restarts playback from frame zero instead of leaving two loops writing
        // the sprite.
        StopCoroutine("EffectAnimation");
        StartCoroutine("EffectAnimation");
    }

    public void ShowEffect(Vector2 vctPos) 
    {
        this.gameObject.SetActive(true);
        transform.localPosition = vctPos;
        StopCoroutine("EffectAnimation");
        StartCoroutine("EffectAnimation");
    }

    public void StopEffect() 
    {
        // Calling this on an already hidden effect does nothing.
        if(gameObject.activeSelf)
        {
            StopCoroutine("EffectAnimation");
            gameObject.SetActive(false);
        }
    }

    IEnumerator EffectAnimation()
    {
        int nIdx = 0;
        while(nIdx < arrEffectSprite.Length)
        {
            EffectImage.sprite = arrEffectSprite[nIdx];
            // At 0.035 seconds per frame, 20 frames last about 0.7 seconds.
            yield return new WaitForSeconds(0.035f);
            nIdx++;
        }

        StopEffect();
        yield return null;
    }

}
