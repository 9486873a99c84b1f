/*
 * Shows a combo count at a given local position, then after half a second drifts it upward while
 * fading it and hides the object. Calling ShowComboText again restarts the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComboTextManager : MonoBehaviour {
    private Text ComboText;
    private void Awake()
    {
        ComboText = GetComponent<Text>();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void ShowComboText(int nCombo,Vector2 vctPos)
    {
        gameObject.SetActive(true);
        transform.localPosition = vctPos;
        ComboText.text = nCombo.ToString()+" 콤보";
        // Alpha restarts at 0.8; losing 0.05 per step, the fade takes about 16 steps and rises
        // about 8 units.
        ComboText.color=new Color(ComboText.color.r,ComboText.color.g,
            ComboText.color.b, 0.8f);
        // Stopping by name first keeps a single fade running when combos arrive quickly.
        StopCoroutine("ComboAnimation");
        StartCoroutine("ComboAnimation");
    }

    public void StopEffect()
    {
        if (gameObject.activeSelf)
        {
            StopCoroutine("ComboAnimation");
            gameObject.SetActive(false);
        }
    }

    IEnumerator ComboAnimation()
    {
        yield return new WaitForSeconds(0.5f);
        while(true)
        {
            Vector3 vctPos = this.transform.localPosition;
            vctPos.y += 0.5f;
            transform.localPosition = vctPos;

            Color TextColor = ComboText.color;
            TextColor.a -= 0.05f;
            ComboText.color = TextColor;
            if (TextColor.a <= 0.0f)
                break;
            yield return new WaitForSeconds(0.01f);
        }
        StopEffect();
        yield return null;
    }
}
