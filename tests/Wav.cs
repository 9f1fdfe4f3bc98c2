using System.IO;
using UnityEngine;

static class Wav
{
    /// <summary>Writes three seconds of a 16-bit square wave whose mean absolute sample is level; returns its path.</summary>
    public static string Write(float level)
    {
        string path = Path.Combine(Application.persistentDataPath, "sound" + level + ".wav");
        int samples = 44100 * 3;
        using var wav = new BinaryWriter(File.Create(path));
        wav.Write("RIFF"u8);
        wav.Write(36 + samples * 2);
        wav.Write("WAVEfmt "u8);
        wav.Write(16);
        wav.Write((short)1);
        wav.Write((short)1);
        wav.Write(44100);
        wav.Write(88200);
        wav.Write((short)2);
        wav.Write((short)16);
        wav.Write("data"u8);
        wav.Write(samples * 2);
        for (int i = 0; i < samples; i++) wav.Write((short)((i / 50 % 2 == 0 ? 1 : -1) * level * 32768));
        return path;
    }
}
