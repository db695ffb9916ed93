// Stand-in of FMOD Studio's Unity event emitter, which does not run here: it keeps each
// parameter's value and prints each change instead of playing the event.
using System;
using System.Collections.Generic;

public class FMOD_StudioEventEmitter : UnityEngine.MonoBehaviour
{
    readonly Dictionary<string, FMOD.Studio.ParameterInstance> parameters = new Dictionary<string, FMOD.Studio.ParameterInstance>();

    public FMOD.Studio.ParameterInstance getParameter(string name)
    {
        if (!parameters.ContainsKey(name)) parameters[name] = new FMOD.Studio.ParameterInstance(name);
        return parameters[name];
    }
}

namespace FMOD.Studio
{
    public class ParameterInstance
    {
        public readonly string name;
        public float value;

        public ParameterInstance(string name) { this.name = name; }

        public void setValue(float value)
        {
            this.value = value;
            Console.WriteLine("FMOD parameter " + name + " = " + value);
        }
    }
}
