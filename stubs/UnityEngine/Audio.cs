// Stand-in for the Unity engine (no registry serves it): audio clips and sources. A source keeps its
// play position and prints a line where a loudspeaker would sound; it has no audio output.
using System;

namespace UnityEngine
{
    public enum FFTWindow { Rectangular }

    public class AudioClip
    {
        public string name;
        float[] data;
        int channels;
        int frequency;

        public float length => (float)data.Length / channels / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, data = new float[lengthSamples * channels], channels = channels, frequency = frequency };
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, this.data, offsetSamples * channels, data.Length);
            return true;
        }

        // The sample of this channel at a time in seconds, 0 past the end.
        internal float Sample(double seconds, int offset, int channel)
        {
            long i = ((long)(seconds * frequency) + offset) * channels + channel;
            return i < data.Length ? data[i] : 0;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public float time;
        public bool isPlaying { get; private set; }
        bool paused;

        public void Play()
        {
            if (clip == null) return;
            if (!paused) time = 0;
            Say(paused ? "resumes" : "starts");
            paused = false;
            isPlaying = true;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            paused = true;
            Say("pauses");
        }

        public void Stop()
        {
            if (isPlaying || paused) Say("stops");
            isPlaying = false;
            paused = false;
            time = 0;
        }

        // Magnitudes of a plain DFT of the 2n samples at the play position, n being the bins asked for.
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            int n = samples.Length * 2;
            for (int k = 0; k < samples.Length; k++)
            {
                double re = 0, im = 0;
                for (int j = 0; isPlaying && j < n; j++)
                {
                    float x = clip.Sample(time, j, channel);
                    re += x * Math.Cos(2 * Math.PI * j * k / n);
                    im -= x * Math.Sin(2 * Math.PI * j * k / n);
                }
                samples[k] = (float)(Math.Sqrt(re * re + im * im) * volume / n);
            }
        }

        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            time += seconds * pitch;
            if (time >= clip.length) Stop();
        }

        void Say(string what)
        {
            Console.WriteLine("sound: " + name + " " + what + " " + clip?.name);
        }
    }
}
