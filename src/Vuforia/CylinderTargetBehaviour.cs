using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the CylinderTargetAbstractBehaviour interface.
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {

    }

}
