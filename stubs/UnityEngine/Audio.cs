// Stand-in for UnityEngine (the engine): audio. AudioClip stores its samples, AudioSource holds a clip and
// whether it plays (nothing is heard), and Microphone is one device whose recording is a generated 440 Hz sine.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);

        internal float[] data; // interleaved, samples x channels

        AudioClip() { }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        // Both read or write data.Length values from offsetSamples on, wrapping round the clip's end.
        public bool GetData(float[] data, int offsetSamples) { return Copy(data, offsetSamples, true); }
        public bool SetData(float[] data, int offsetSamples) { return Copy(data, offsetSamples, false); }

        bool Copy(float[] buffer, int offsetSamples, bool read)
        {
            if (this.data.Length == 0) return false;
            for (int i = 0; i < buffer.Length; i++)
            {
                int j = (offsetSamples * channels + i) % this.data.Length;
                if (read) buffer[i] = this.data[j]; else this.data[j] = buffer[i];
            }
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }

        // Playing from Play (with a clip) until Stop.
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioSettings
    {
        public delegate void AudioConfigurationChangeHandler(bool deviceWasChanged);
    }

    public static class Microphone
    {
        const string Device = "Stand-in microphone";
        static bool recording, looping;
        static double started;
        static int seconds;

        // The device is plugged in unless a test unplugs it.
        public static bool pluggedIn = true;

        public static string[] devices { get { return pluggedIn ? new[] { Device } : new string[0]; } }

        // deviceName null or "" is the default (the one) device. The clip holds lengthSec x frequency samples.
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            if (!string.IsNullOrEmpty(deviceName) && deviceName != Device)
            {
                Debug.LogError("Microphone: no device named " + deviceName);
                return null;
            }
            AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
            for (int i = 0; i < clip.data.Length; i++) clip.data[i] = 0.5f * (float)Math.Sin(2 * Math.PI * 440 * i / frequency);
            recording = true;
            looping = loop;
            started = Time.now;
            seconds = lengthSec;
            return clip;
        }

        // Recording until End, or (without loop) until lengthSec of engine time have passed.
        public static bool IsRecording(string deviceName) { return recording && (looping || Time.now - started < seconds - 1e-6); }

        public static void End(string deviceName) { recording = false; }
    }
}
