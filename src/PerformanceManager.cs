using UnityEngine;

public class PerformanceManager : MonoBehaviour
{

    // Use this for initialization

    void Start()
    {
        // vSync must be off, or targetFrameRate is ignored on many platforms; the frame rate is
        // then capped at 30 fps.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
    }

    // Update is called once per frame
    void Update()
    {

    }

}
