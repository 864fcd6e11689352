using System.Collections.Generic;
using Games.GlobeDefine;
using UnityEngine;

namespace Games.LogicObj
{
    // the player's own character: flying, auto combat, the temporary manual mode and the next behaviour
    public class Obj_MainPlayer : Obj_OtherPlayer
    {
        public SkillCore SkillCore = new SkillCore();
        public int CurUseSkillId = -1;
        public bool IsFlying;
        public bool IsCanFlyOperate;
        public bool IsTempManualModel;
        public int TempManualClickCount;
        public float m_fTempManualTime;
        public Vector3 VecTargetPos;
        public Obj_Character MoveTarget;
        public NextBehavior NextBehav = NextBehavior.NONE;
        public Vector3 NextDest;
        public bool IsInShareBossArea;
        public int GZLYEffectSuitId = -1;
        public List<int> ShowMaiDianStarSoulId = new List<int>();
        public Obj_Character MaiDianStarSoulObj;
        public Obj_Character MaiDianStarSoulObj2;
        public int ServerID = -1;

        /// <summary>
        /// Read from the data pool on every access, so it always reflects the pool's current
        /// attributes.
        /// </summary>
        public BaseAttr BaseAttr
        {
            get { return GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr; }
        }

        public ulong GUID
        {
            get { return BaseAttr.Guid; }
        }

        /// <summary>
        /// This hides the base MenPai: only a reference typed as Obj_MainPlayer reads the pool's
        /// value.
        /// </summary>
        public new int MenPai
        {
            get { return GameManager.gameManager.PlayerDataPool.AttrData.MenPai; }
        }

        public bool IsInTeam()
        {
            return GameManager.gameManager.TeamManager.IsInTeam();
        }

        // the target circle is the engine's: nothing here shows or reads it
        public void OnSelectTarget(Obj_Character target, bool bByClick)
        {
        }

        public bool BeginAutoCombat()
        {
            // Returns false, and changes nothing, when auto combat is already on.
            if (GameManager.gameManager.IsAutoCombat)
            {
                return false;
            }
            GameManager.gameManager.IsAutoCombat = true;
            return true;
        }

        public void EnterTempManualModel()
        {
            IsTempManualModel = true;
            TempManualClickCount = 0;
            // The click count and the time are both measured from entering the manual mode.
            m_fTempManualTime = Time.time;
        }

        public void ClearTempManualTime()
        {
            IsTempManualModel = false;
            m_fTempManualTime = 0f;
        }

        // stops moving; the attack target and next behaviour stay when bKeepAttack
        public void CancelAllMoveOpt(bool bKeepAttack, bool bStopMove)
        {
            if (!bKeepAttack)
            {
                MoveTarget = null;
                NextBehav = NextBehavior.NONE;
            }
            // Move target and next behaviour are cleared before the stop, so the stop does not
            // resume a pending behaviour.
            if (bStopMove)
            {
                RequestStopMove(false);
            }
        }

        // the team and camp mark over the player
        public void UpdatePlayerTeamInfo(bool bShow)
        {
        }

        // flies off: the scene the server named is loaded
        public void ChangeSceneEffect()
        {
            // The UI handles the scene change before the load starts.
            UIManager.Instance().OnChangeScene();
            // The scene comes from the cached enter message, cast to the scene define.
            LoadingWindow.LoadScene((GameDefine_Globe.SCENE_DEFINE)GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneSceneID);
        }

        // the auto search kept a place in this scene: the player goes there
        public void GoToBossOnEnterScene()
        {
            AutoSearchPoint cached = GameManager.gameManager.AutoSearch.SceneCached;
            // Nothing happens when the cache is empty or was kept for another scene.
            if (cached.IsEmpty() || cached.SceneId != GameManager.gameManager.RunningScene)
            {
                return;
            }
            RequestMoveTo(cached.Pos, 1f, true, false, null);
            cached.SceneId = -1;
        }

        public bool IsCanOperate_Move()
        {
            // -1 means no skill is in use; moving also needs an enabled nav agent.
            return CurUseSkillId == -1 && IsCanOperate_MoveOfStopCurrentSkill();
        }

        public bool IsCanOperate_MoveOfStopCurrentSkill()
        {
            return NavAgent != null && NavAgent.enabled;
        }

        public bool IsCanMoveByJoyStick()
        {
            // The joystick needs only an agent to exist, even if disabled.
            return NavAgent != null;
        }

        public void FlyFowardMove(float angle)
        {
        }

        public void StopFlyFoward()
        {
        }

        // the GuiZeLingYu suit's effect around the player: one suit's at a time
        public void ShowGZLYEffect(int suitId)
        {
            GZLYEffectSuitId = suitId;
        }

        public void HideGZLYEffect(int suitId)
        {
            // Hiding another suit's id leaves the current effect as it is.
            if (GZLYEffectSuitId == suitId)
            {
                GZLYEffectSuitId = -1;
            }
        }

        // the star soul jades that follow the player are put away
        public void SetMaiDianStarSoulActiveFalse()
        {
            MaiDianStarSoulObj.gameObject.SetActive(false);
        }

        public void SetMaiDianStarSoul2ActiveFalse()
        {
            MaiDianStarSoulObj2.gameObject.SetActive(false);
        }
    }

    public class SkillCore
    {
        /// <summary>
        /// -1 means no skill is queued.
        /// </summary>
        public int NextSkillId = -1;
    }
}
