// Stand-in for the Unity engine's audio (not the engine): nothing is heard. An AudioMixer is read
// from a text .mixer file listing its groups and its exposed parameters.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public void Play()
        {
            // Here isPlaying becomes true on Play when there is a clip and never turns false
            // again, unlike Unity, where it drops once a non-looping clip ends.
            isPlaying = clip != null;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
        internal string path;
    }

    public class AudioMixer : Object
    {
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public IEnumerable<string> exposedParameters { get { return parameters.Keys; } }

        /// <summary>
        /// "groups:" and "exposedParameters:" each followed by "- " items; group items are paths.
        /// </summary>
        internal static AudioMixer Read(string file)
        {
            AudioMixer mixer = new AudioMixer { name = Path.GetFileNameWithoutExtension(file) };
            string section = null;
            foreach (string line in File.ReadAllLines(file).Select(l => l.Trim()))
            {
                if (!line.StartsWith("- "))
                {
                    section = line;
                }
                else if (section == "groups:")
                {
                    string path = line.Substring(2);
                    mixer.groups.Add(new AudioMixerGroup { name = path.Split('/').Last(), path = path, audioMixer = mixer });
                }
                else if (section == "exposedParameters:")
                {
                    mixer.parameters[line.Substring(2)] = 0;
                }
            }
            return mixer;
        }

        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return groups.Where(g => g.path.Contains(subPath)).ToArray();
        }

        public bool SetFloat(string name, float value)
        {
            if (!parameters.ContainsKey(name))
            {
                return false;
            }
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }
}
