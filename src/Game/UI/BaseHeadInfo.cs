using UnityEngine;

// a board over a character's head (name, owner): hidden and shown again with its character's name board
public class BaseHeadInfo : ComponentBase
{
    public void ShowHeadInfo(bool bShow)
    {
        SetHeadInfoState(bShow);
    }

    protected virtual void SetHeadInfoState(bool bShow)
    {
        gameObject.SetActive(bShow);
    }
}

// keeps a head board facing the camera
public class BillBoard : MonoBehaviour
{
}
