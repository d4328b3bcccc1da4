/*
 * Records from a Unity microphone into an AudioClip, turns the clip's samples into a byte array of
 * 4-byte floats, rebuilds a clip from such bytes and plays it through an assigned AudioSource. The
 * clip is shared state: StartRecord replaces it, GetClipData reads it, and SetClipData creates it
 * only when it is null, otherwise overwriting the existing one. Init must run before recording,
 * because existDevice starts false and StartRecord and StopRecord do nothing until Init sets it.
 * Play(byte[]) is SetClipData followed by Play().
 */
using SLua;
using UnityEngine;
[CustomLuaClass]
public class MicroPhoneInput
{
    private AudioSource _audio;
    private string _deviceName;
    private int _frequency = 44100;   //录音的频率  
    private int _recordTime = 10;     //录音的时长  

    private AudioClip _clip;
    private bool _existDevice;
    private bool _isRecording;
    public bool isRecording { get { return _isRecording; } set { _isRecording = value; } }

    //录音频率
    public int frequency { get { return _frequency; } set { _frequency = value; } }

    //录音时长
    public int recordTime { get { return _recordTime; } set { _recordTime = value; } }

    // 需要放入音频组件
    public AudioSource audio { get { return _audio; } set { _audio = value; } }
    // microphone device NAME , '' MEANS DEFAULT MIC
    public string deviceName { get { return _deviceName; } set { _deviceName = value; } }

    //数据倍率
    private int _factor = short.MaxValue;
    public int factor { get { return _factor; } set { _factor = value; } }

    // audio clip
    public AudioClip clip { get { return _clip; } set { _clip = value; } }

    // is this device have microphone input
    public bool existDevice { get { return _existDevice; } set { _existDevice = value; } }

    //检查是否有麦克风输入设备
    public void Init()
    {
        // True when at least one microphone is listed; the record methods rely on this flag
        // instead of checking the device list again.
        existDevice = Microphone.devices.Length > 0;

        if (!existDevice)
        {
            Debug.LogWarning("no mic device");
        }
    }

    //开始录音
    public void StartRecord()
    {
        if (!existDevice)
        {
            return;
        }
        isRecording = true;
        // Records once, without looping, for recordTime seconds at _frequency Hz; with the
        // defaults that is 10 × 44100 = 441000 samples.
        clip = Microphone.Start(deviceName, false, recordTime, _frequency);
    }

    //停止录音    
    public void StopRecord()
    {
        if (!existDevice)
        {
            return;
        }
        isRecording = false;
        // End is only called while the device is actually recording, so a clip that already
        // stopped at its time limit is left as it is.
        if (!Microphone.IsRecording(deviceName))
        {
            return; 
        }
        Microphone.End(deviceName);
    }

    public byte[] GetClipData(int length)
    {
        if (clip == null)
        {
            Debug.LogWarning(" clip is null");
            return null;
        }
        // length is a sample count read from offset 0 of the clip, not a byte count.
        float[] floatData = new float[length];
        clip.GetData(floatData, 0);
        // Each sample becomes four bytes in the platform's byte order, so 441000 samples give
        // 1764000 bytes.
        byte[] byteData = new byte[length * 4];
        for (int i = 0; i < length; i ++)
        {
            byte[] data = System.BitConverter.GetBytes(floatData[i]);
            byteData[i * 4] = data[0];
            byteData[i * 4 + 1] = data[1];
            byteData[i * 4 + 2] = data[2];
            byteData[i * 4 + 3] = data[3];
        }
        // byteData is never null here, so this check only catches length 0, which yields an empty
        // array and returns null.
        if(byteData == null || byteData.Length <= 0)
        {
            Debug.LogWarning("GetClipData byteData is null");
            return null;
        }
        return byteData;
    }

    public void SetClipData(byte[] byteData)
    {
        if(byteData == null || byteData.Length == 0)
        {
            Debug.LogWarning("clipdata is null");
            return;
        }
        // This reverses GetClipData: each group of four bytes is read back as one float sample.
        float[] floatData = new float[byteData.Length / 4];
        for(int i = 0; i < byteData.Length; i += 4)
        {
            floatData[i/4] = System.BitConverter.ToSingle(byteData, i);
        }

        if(clip == null)
        {
            // A new mono clip is sized to the incoming sample count at the current frequency; an
            // existing clip, such as a recorded one, is written into from offset 0 instead.
            clip = AudioClip.Create("playRecordClip", floatData.Length, 1, frequency, false, false);
        }
        clip.SetData(floatData, 0);
    }

    public void Play(byte[] byteData)
    {
        SetClipData(byteData);
        Play();
    }

    //播放录取的片段
    public void Play()
    {
        if (audio == null)
        {
            Debug.LogWarning("audio is null");
            return;
        }

        if (clip == null)
        {
            Debug.LogWarning("clip is null");
            return;
        }
        // Stopping first makes a repeated call restart the clip from the beginning, and loop false
        // plays it only once.
        audio.Stop();
        audio.clip = clip;
        audio.mute = false;
        audio.loop = false;
        audio.Play();
    }

    public void StopPlay()
    {
        if (audio == null)
        {
            Debug.LogWarning("audio is null");
            return;
        }
        audio.Stop();
    }
}
