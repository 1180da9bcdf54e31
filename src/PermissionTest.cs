using UnityEngine;
public class PermissionTest : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Asks for storage write access at startup. Both result callbacks are null, so the outcome
        // is not handled.
        UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE, null, null);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
