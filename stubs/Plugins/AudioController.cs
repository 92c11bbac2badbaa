// Stand-in for the audio plug-in's AudioController: sound is a device, so it prints the id of the
// sound it was asked to play.
using System;

public static class AudioController
{
    public static void Play(string audioID)
    {
        Console.WriteLine("Sound: " + audioID);
    }
}
