// Stand-in for Final IK (RootMotion, outside code): the two IK components the rider scripts switch on
// and off, and the body effector weight the Biker scripts set. Plain: no solver, no bone is moved.
using UnityEngine;

namespace RootMotion.FinalIK
{
    /// <summary>Full-body IK of a biped rider; holds its solver's settings.</summary>
    public class FullBodyBipedIK : MonoBehaviour
    {
        public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();

        // A copy made by Instantiate gets its own settings.
        internal override void OnCloned() { base.OnCloned(); solver = solver.Copy(); }
    }

    public class IKSolverFullBodyBiped
    {
        public IKEffector bodyEffector { get; private set; } = new IKEffector();
        internal IKSolverFullBodyBiped Copy() => new IKSolverFullBodyBiped { bodyEffector = new IKEffector { positionWeight = bodyEffector.positionWeight } };
    }

    /// <summary>An effector: how strongly (0..1) it pulls its bone to its target position.</summary>
    public class IKEffector
    {
        public float positionWeight;
    }

    /// <summary>Turns the head toward a target; here only a component to switch on, off or remove.</summary>
    public class LookAtIK : MonoBehaviour { }
}
