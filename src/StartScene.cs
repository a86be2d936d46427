/*
 * Lets a debug build choose the server environment before loading SceneLoading; non-debug builds
 * skip the choice.
 */
using UnityEngine;

public class StartScene : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        if (!Debug.isDebugBuild)
        {
            UnityEngine.Application.LoadLevel ("SceneLoading");
        }
    }

    public void LiveClicked()
    {
        // Stored as an int, so Live is recorded as 1 and Staging as 2.
        gConstants.BUILD_ENVIRONMENT_ID = (int)BuildEnvironment.Live;
        UnityEngine.Application.LoadLevel ("SceneLoading");
    }

    public void StagingClicked()
    {
        gConstants.BUILD_ENVIRONMENT_ID = (int)BuildEnvironment.Staging;
        UnityEngine.Application.LoadLevel ("SceneLoading");
    }


}
