using System.Collections.Generic;
using UnityEngine;
using A;

class InputDependentBehaviours : MonoBehaviour
{
    public List<dm> targetInputs;
    public MonoBehaviour[] scriptsToHandle;

    void Awake()
    {
        foreach (MonoBehaviour mb in scriptsToHandle)
        {
            var currentInput = A.ee<A.fv>.dlw.bwu.djv;
            if (targetInputs.Contains(currentInput))
                mb.enabled = true;
            else
                mb.enabled = false;
        }
    }
}
