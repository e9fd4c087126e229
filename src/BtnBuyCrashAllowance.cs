/*
 * A component that receives NGUI's OnClick message and takes no action in response.
 */
using UnityEngine;

public class BtnBuyCrashAllowance : MonoBehaviour
{
    void OnClick() {

    }
}
