// Stand-in for Unity's Animator (parameters, states, IK goals), Avatar, RuntimeAnimatorController, AvatarIKGoal
// and the legacy Animation/AnimationState/AnimationClip: they keep the values set on them; nothing is
// animated. Animator.Update(dt) (Unity's manual evaluate) sends OnAnimatorIK to the GameObject's scripts. Not the game.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public class Avatar : Object { }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public Avatar avatar;
        class Values : Dictionary<object, object> { internal Animator owner; }
        Values vals;

        // per instance even after Instantiate copied the reference
        Dictionary<object, object> V
        {
            get
            {
                if (vals == null || vals.owner != this) { Values v = new Values { owner = this }; if (vals != null) foreach (var p in vals) v[p.Key] = p.Value; vals = v; }
                return vals;
            }
        }
        T Get<T>(object key) { return V.TryGetValue(key, out object v) ? (T)(v is IConvertible ? Convert.ChangeType(v, typeof(T)) : v) : default(T); }

        public void SetFloat(string name, float value) { V[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetBool(string name, bool value) { V[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        /// <summary>
        /// The trigger stays set until ResetTrigger is called, unlike Unity, where a transition
        /// that uses a trigger clears it.
        /// </summary>
        public void SetTrigger(string name) { V[name] = true; }
        public void ResetTrigger(string name) { V[name] = false; }

        /// <summary>
        /// IK goals are stored whenever they are set, unlike Unity, which accepts them only during
        /// OnAnimatorIK and otherwise logs a warning.
        /// </summary>
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { V[(goal, 0)] = goalPosition; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { V[(goal, 1)] = value; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { V[(goal, 2)] = goalRotation; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { V[(goal, 3)] = value; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { return Get<Vector3>((goal, 0)); }
        public void SetLookAtPosition(Vector3 lookAtPosition) { V[("lookAt", 0)] = lookAtPosition; }
        /// <summary>
        /// Only the overall weight is kept; the body, head, eyes and clamp weights are ignored,
        /// while Unity uses them.
        /// </summary>
        public void SetLookAtWeight(float weight, float bodyWeight = 0f, float headWeight = 1f, float eyesWeight = 0f, float clampWeight = 0.5f) { V[("lookAt", 1)] = weight; }

        public void Update(float deltaTime)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                if (!b.isActiveAndEnabled) continue;
                Host.Call(b, "OnAnimatorIK", 0, typeof(int));
                Host.Call(b, "OnAnimatorIK");
            }
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float time;
        public bool enabled;
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = states.Find(x => x.name == name);
                if (s == null && clip != null && clip.name == name) states.Add(s = new AnimationState { name = name, clip = clip });
                return s;
            }
        }
        /// <summary>
        /// Because time never advances, a played state reports playing until Stop or another Play,
        /// unlike Unity, where a clip that does not loop stops at its end.
        /// </summary>
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            Stop();
            s.enabled = true;
            s.time = 0f;
            return true;
        }
        public void Stop() { foreach (AnimationState s in states) s.enabled = false; }
    }
}
