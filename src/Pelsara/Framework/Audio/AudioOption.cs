/*
 * Audio playback options whose values are distinct powers of two, from 1 up to 64, so they can be
 * OR-combined.
 */
namespace Pelsara.Framework.Audio
{
    public enum AudioOption
    {
        Looping = 1 << 0, //1
        Persistent = 1 << 1,//2
        Tracking = 1 << 2, //4
        UniqueSource = 1 << 3, //8
        AllowOverflow = 1 << 4, //16
        Sound_2D = 1 << 5, //32
        SingleInstance = 1 << 6, //64
    }
}
