/*
 * Runs one-shot timers that notify a GameObject by SendMessage. AddTimer queues an entry. Update
 * adds the frame time to each running entry, and once an entry reaches its interval, Update marks
 * it finished and sends its method name with the id. LateUpdate then drops finished entries. Pause
 * and Resume toggle the component, which freezes or resumes all counting.
 */
using UnityEngine;

[System.Serializable]
public class TimerInfo
{
	[System.NonSerialized]
    public int id;    //timer ID
    [System.NonSerialized]
    public float interval;   // interval between timer, (s)
    [System.NonSerialized]
	public float elapse;     // elapse time(s) -1 表示timer已经结束;
    [System.NonSerialized]
	public GameObject m_Receiver;   // msg receiver
    [System.NonSerialized]
	public string method;    // msg method
	
	// contructor
	public TimerInfo ()
	{
		// A newly constructed TimerInfo counts as finished until AddTimer sets elapse to 0.
		elapse = -1;
	}
}

[System.Serializable]
public class Timer : MonoBehaviour {

	// inner timer list
	private UnityScript.Lang.Array timers;
    
    public virtual void AddTimer(int id, GameObject receiver, float interval, string methodName)
    {
        TimerInfo timerInfo= new TimerInfo();
		
		timerInfo.id = id;
		timerInfo.interval = interval;
		timerInfo.elapse = 0;
		timerInfo.method = methodName;
		timerInfo.m_Receiver = receiver;
        
        timers.Add(timerInfo);
    }
    
    public virtual void RemoveTimer(int id)
    {
        // find
        for(int i =0; i<timers.length; i++)
        {
            TimerInfo info = (TimerInfo)timers[i];
            if(info.id == id)
            {
                // Only the first entry with a matching id is removed. Any other entries with the
                // same id stay.
                timers.RemoveAt(i);
                break;
            }
        }
    }
	
    public virtual void Pause()
    {
        // While the component is disabled, neither Update nor LateUpdate runs, so elapsed times
        // stay frozen.
        this.enabled = false;
    }
    
    public virtual void Resume()
    {
        this.enabled = true;
    }
	
    public virtual void Reset()
    {
        timers.Clear();
    }
	
    public virtual void Awake() {
		// The list is created here, so AddTimer works only after Awake has run.
		timers = new UnityScript.Lang.Array();
	}

    public virtual void Update() {
		if(null == timers) // skip if timer list is not ready
			return;
		float dt = Time.deltaTime;
        
		for(int i=0;i<timers.length;i++)
		{
            TimerInfo info = (TimerInfo)timers[i];
            
			if(info.elapse < 0)	// skip the timer that has finished
				continue;
			
            info.elapse += dt;	// add elapse time
			
			// For example, with interval 0.5 at a steady 0.02 s per frame, the timer fires on the
			// 25th update.
			if(info.elapse >= info.interval)	// timer finished
			{
				info.elapse = -1;
				// do notification
                info.m_Receiver.SendMessage(info.method, info.id);
			}
		}
	}
	
	// to update timer list
	public virtual void LateUpdate () {
		if(null == timers)
			return;
		
		// Walking backward keeps RemoveAt from shifting entries that have not been checked yet.
		for(int i = timers.length-1; i>=0; --i)
		{
            TimerInfo info = (TimerInfo)timers[i];
            
			if(info.elapse < 0)
				timers.RemoveAt(i);
		}
	}

    public virtual void Main() { }
}
