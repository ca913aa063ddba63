/*
 * Pressing R adds the object named "Sphere" as a full-weight source of this object's AimConstraint
 * and activates the constraint. Each press calls AddSource again and adds one more source entry.
 */
using UnityEngine;
using UnityEngine.Animations;
public class ConstraintTest : MonoBehaviour
{
    ConstraintSource _Source = new ConstraintSource();
    AimConstraint _AimConstraint;
    [SerializeField] Transform _SouceRectTransform;

    GameObject sphere_target;

    void Start()
    {
        sphere_target = GameObject.Find("Sphere");
        _SouceRectTransform = sphere_target.transform;
        _AimConstraint = GetComponent<AimConstraint>();
    }

    void Update()
    {
        if (Input.GetKeyDown("r"))
            SetObject2ConstraintSource(_SouceRectTransform);
    }

    /// <summary>
    /// A weight of 1 gives this source full influence on the aim.
    /// </summary>
    void SetObject2ConstraintSource(Transform parent)
    {
        _Source.sourceTransform = parent;
        _Source.weight = 1;
        _AimConstraint.AddSource(_Source);
        _AimConstraint.constraintActive = true;
    }
}
