/*
 * Represents a scene character as a component: model and mount ids, a NavMeshAgent for moving, a
 * head-info board and a dead flag. A mount counts as ridden while MountID is above 0, and UnMount
 * sets it to 0. RequestMoveTo plans a path first and sets a destination only when the NavMesh
 * reaches the target in full. Obj_NPC and Obj_OtherPlayer extend it; the latter adds a MenPai and
 * a mount object.
 */
using Games.GlobeDefine;
using UnityEngine;
using UnityEngine.AI;

// a character in the scene: model, attributes, mount, animation state and moving
public class Obj_Character : ComponentBase
{
    public int ModelID;
    public int MountID;
    public NavMeshAgent NavAgent;
    public BaseHeadInfo HeadInfo;
    public bool Dead;

    public Vector3 Position
    {
        get { return transform.position; }
    }

    public bool IsDie()
    {
        return Dead;
    }

    public bool IsOnMount()
    {
        // Any positive id counts as mounted; 0 and negatives do not.
        return MountID > 0;
    }

    public void UnMount()
    {
        MountID = 0;
    }

    public void SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE state)
    {
    }

    public void ShowDamageBoard(GameDefine_Globe.DAMAGEBOARD_TYPE type, int value)
    {
        LogModule.DebugLog("damage board {0} {1} on {2}", type, value, gameObject.name);
    }

    public bool RequestMoveTo(Vector3 targetPos, float stopRange, bool bSendToServer, bool bByJoyStick, System.Action onArrive)
    {
        if (NavAgent == null)
        {
            return false;
        }
        NavMeshPath path = new NavMeshPath();
        // A failed or partial path returns false without moving, for example for a target off the
        // NavMesh.
        if (!NavAgent.CalculatePath(targetPos, path) || path.status != NavMeshPathStatus.PathComplete)
        {
            return false;
        }
        // Returns SetDestination's own result, so true means the agent took the target, not that
        // it arrived.
        return NavAgent.SetDestination(targetPos);
    }

    public void RequestStopMove(bool bSendToServer)
    {
        if (NavAgent != null)
        {
            // ResetPath clears the current path, so the agent stops steering toward it.
            NavAgent.ResetPath();
        }
    }

    public void HideNameBoard()
    {
        if (HeadInfo != null)
        {
            HeadInfo.ShowHeadInfo(false);
        }
    }
}

public class Obj_NPC : Obj_Character
{
}

public class Obj_OtherPlayer : Obj_Character
{
    public int MenPai;
    public Obj_Mount MountObj;
}
