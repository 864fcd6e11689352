using UnityEngine;

// the device settings: the camera's per-layer culling distances and the push notification tags
public class GameSettingManager
{
    /// <summary>
    /// One entry for each of Unity's 32 layers. An entry of 0 uses the camera's far clip plane.
    /// </summary>
    public float[] LayerCullDistances = new float[32];

    // the count of effects shown starts again in a new scene
    public void ResetEffectNum()
    {
    }

    public void LoadLayerCullingData()
    {
        if (Camera.main != null)
        {
            // Changes to the array take effect only when it is assigned again through this call.
            Camera.main.layerCullDistances = LayerCullDistances;
        }
    }

    public void SetTags()
    {
        LoginData.AccountData acc = GameManager.gameManager.LoginInfo.AccData;
        if (acc != null)
        {
            // Server 12 gives the tag "server_12".
            PushNotificationConnector.setTags("server_" + acc.m_nServerId);
        }
    }
}

// the power saving mode: the main camera stops drawing while the player is idle, unless flying
public class PowerSavingModel
{
    public bool IsAnyInput;
    Camera m_Camera;

    public void SetCameraPowerSaving(bool bFlying)
    {
        if (Camera.main != null)
        {
            m_Camera = Camera.main;
            // The camera draws only while flying.
            m_Camera.enabled = bFlying;
        }
    }

    public void ResetCamera()
    {
        if (m_Camera != null)
        {
            // Only the camera captured by the last power-saving call is turned back on.
            m_Camera.enabled = true;
        }
    }
}
