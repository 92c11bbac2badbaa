/*
 * Gives UI events helpers to activate or deactivate any GameObject and to open the cross-promo
 * banners. It also deactivates goToHideOnEscape when Escape is released while this object is
 * active.
 */
using UnityEngine;

public class HideShowGO : MonoBehaviour
{
    public GameObject goToHideOnEscape;
    public void HideGameObject(GameObject go)
    {
        go.SetActive(false);
    }

    public void ShowGameObject(GameObject go)
    {
        go.SetActive(true);
    }

    public void ShowCrossPromo() {
        HyperCrossActions.instance.ShowCrossPromo();
    }
    void LateUpdate()
    {
        if(Input.GetKeyUp(KeyCode.Escape)) {
            if(this.gameObject.activeSelf && goToHideOnEscape != null) {
                goToHideOnEscape.SetActive(false);   
            }
        }
    }
}
