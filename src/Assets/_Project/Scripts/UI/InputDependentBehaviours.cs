/*
 * Once, in Awake, enables each listed script if the current input device type is in targetInputs
 * and disables it otherwise; later input changes are not followed.
 */
using System.Collections.Generic;
using UnityEngine;

class InputDependentBehaviours : MonoBehaviour
{
    public List<BKInputDeviceType> targetInputs;
    public MonoBehaviour[] scriptsToHandle;

    void Awake()
    {
        foreach (MonoBehaviour mb in scriptsToHandle)
        {
            var currentInput = Main.instance.input.currentInputType;
            if (targetInputs.Contains(currentInput))
                mb.enabled = true;
            else
                mb.enabled = false;
        }
    }
}
