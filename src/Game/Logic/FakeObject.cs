/*
 * Builds and drives a model shown on a screen. initFakeObject reads the Tab_FakeObject row, makes
 * a hidden GameObject under the given parent and gives it an ObjAnimModel with a fresh
 * AnimationLogic. ShowFakeObj and HideFakeObj toggle or destroy that object. PlayAnim passes an id
 * to the AnimationLogic, and ChangeStarCount passes the star change to Utils with the stored
 * MenPai.
 */
using Games.Animation_Modle;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

namespace Games.FakeObject
{
    // a model shown on a screen through the fake-object camera: made under the fake-object stage, shown, hidden, animated
    public class FakeObject
    {
        public Tab_FakeObject FakeObjectById;
        public GameObject FakeObjModel;
        public ObjAnimModel ObjAnim;
        public int MenPai;

        public void initFakeObject(int fakeObjId, Transform parent, GameDefine_Globe.EFakeObjType type, int weaponId, int wingId, int menPai, int starCount, int oldStarCount, int mountId, int activityAvatarId, EFakeObjActivityAvatarType avatarType,
            object modelBg = null, object onLoaded = null, int posIndex = -1, int rotIndex = -1, MODEL_BG_TYPE bgType = MODEL_BG_TYPE.NONE, RENDER_MODE renderMode = RENDER_MODE.RDTEX, ROTATE_TYPE rotateType = ROTATE_TYPE.Manual)
        {
            // Removes the model from any earlier call, so initialising again replaces it instead
            // of leaving two in the scene.
            Destroy();
            FakeObjectById = DataInstance<Tab_FakeObject>.Instance.GetDataById(fakeObjId);
            MenPai = menPai;
            // The name is FakeObj plus the id, so id 12 gives FakeObj12.
            FakeObjModel = new GameObject("FakeObj" + fakeObjId);
            if (parent != null)
            {
                // worldPositionStays false keeps the new object's zero local position, so the
                // model sits at the parent's origin.
                FakeObjModel.transform.SetParent(parent, false);
            }
            FakeObjModel.SetActive(false);
            // AnimLogic is set right after, so PlayAnim finds it.
            ObjAnim = ComponentFactory.Inst.CheckAndCreateComponent<ObjAnimModel>(FakeObjModel);
            ObjAnim.AnimLogic = new AnimationLogic();
        }

        public void ShowFakeObj()
        {
            if (FakeObjModel != null)
            {
                FakeObjModel.SetActive(true);
            }
        }

        /// <summary>
        /// true removes the model for good; false only deactivates it, so ShowFakeObj can bring it
        /// back.
        /// </summary>
        public void HideFakeObj(bool destroy)
        {
            if (destroy)
            {
                Destroy();
            }
            else if (FakeObjModel != null)
            {
                FakeObjModel.SetActive(false);
            }
        }

        public void Destroy()
        {
            if (FakeObjModel != null)
            {
                Object.Destroy(FakeObjModel);
            }
            // Object.Destroy takes effect at the end of the frame, but the reference is cleared
            // now, so later Show and Hide calls skip the model.
            FakeObjModel = null;
        }

        public void PlayAnim(int animId)
        {
            if (ObjAnim != null)
            {
                ObjAnim.AnimLogic.Play(animId);
            }
        }

        public void PlayLeisureAnim()
        {
            PlayAnim(AnimationLogic.LeisureAnimId);
        }

        // the equipment's stars light the model's star effect
        public void ChangeStarCount(int oldCount, int newCount)
        {
            // Passes the current model as it is, null once Destroy has run.
            Utils.OnEquipStarCountChange(FakeObjModel, oldCount, newCount, MenPai);
        }

        // a newly worn part: the model's part comes from the worn equipment, which has no art here
        public void ChangeModel(EEquipPoint point)
        {
        }
    }
}

namespace Games.Animation_Modle
{
    // a model's animation: the model has no art here, so nothing plays
    public class AnimationLogic
    {
        public const int LeisureAnimId = 4;

        public void Play(int animId)
        {
        }
    }
}

public enum EFakeObjActivityAvatarType
{
    Type_MainPlayer,
    Type_UIShow,
}

/// <summary>
/// These three enums each hold the single member that initFakeObject takes as its default.
/// </summary>
public enum MODEL_BG_TYPE
{
    NONE,
}

public enum RENDER_MODE
{
    RDTEX,
}

public enum ROTATE_TYPE
{
    Manual,
}
