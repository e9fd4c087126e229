/*
 * On click, opens the inspector-chosen social URL through the App singleton.
 */
using UnityEngine;

public class BtnActionSocial : MonoBehaviour
{
    public Social.Url social;

    private void OnClick() {
        App.Instance.openSocialUrl(social);
    }
}
