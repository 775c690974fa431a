/*
 * Forwards values from X3D browser eventOuts into a tag pool. Advice registers the observer on an
 * eventOut and passes a VrmlEventSceneTagPair as user data. Each callback then turns TRUE/FALSE
 * into 1/0, picks out the FieldNum-th identifier of a multi-value field, can write an XML log
 * record, and stores the value in the pool under the scene tag's path. UnAdvice only clears a
 * flag, so later callbacks return at once while the eventOut registration itself stays in place.
 */
using System;
using System.IO;

using ContactComLib;

using Gardanor.EPluginLib;

namespace Gardanor.EPluginRuntime
{
public class Observer : EventOutObserver
{
	private ITagPool MainPool = null;

	/// <summary>
	/// Handed in by RuntimeConnection, which also opens and closes the file; while it is null,
	/// callbacks write no log.
	/// </summary>
	private StreamWriter logStream = null;
	private DateTime startTime;

    protected bool IsAdviced = true;

    public Observer(ITagPool MainPool)
	{
        this.MainPool = MainPool;
    }
    public void SetLogStream(StreamWriter logStream, DateTime startTime)
	{
		this.logStream = logStream;
		this.startTime = startTime;
	}
	public void SetStartTime(DateTime startTime)
	{
		this.startTime = startTime;
	}

    public virtual void callback(EventOut eventOut, double timeStamp, Object userData)
    {
        if (!IsAdviced)
        {
            return;
        }
        // The cast throws if userData is not the pair that was given to Advice.
        VrmlEventSceneTagPair pair = (VrmlEventSceneTagPair)userData;
        string eventValueString = eventOut.toString();
        // X3D boolean values are TRUE/FALSE. We need 1/0
        if (eventValueString.ToLower() == "true")
        {
            eventValueString = "1";
        }
        if (eventValueString.ToLower() == "false")
        {
            eventValueString = "0";
        }
        // FirstIdentifier followed by FieldNum-1 calls to NextIdentifier leaves the FieldNum-th
        // identifier, so FieldNum 3 keeps the third one; FieldNum 0 or 1 keeps the whole string.
        if (pair.fTag.FieldNum > 0)
        {
            // not first value if X3D event. Get the value we're interested in

            StringParser sPars = new StringParser(eventValueString);
            eventValueString = sPars.FirstIdentifier();
            for (int i = 1; i < pair.fTag.FieldNum; i++)
            {
                eventValueString = sPars.NextIdentifier();
            }
        }

        // write logging
        if (logStream != null)
        {
            // The logged time is the number of TimeSpan ticks (100 ns units) since startTime.
            TimeSpan diffTime = DateTime.Now - startTime;
            logStream.WriteLine("<X3DEvent>");
            logStream.WriteLine("<name>" + pair.sTag.Path + "</name>");
            logStream.WriteLine("<value>" + eventValueString + "</value>");
            logStream.WriteLine("<time>" + diffTime.Ticks.ToString() + "</time>");
            logStream.WriteLine("</X3DEvent>");
        }
        MainPool.SetTagValue(pair.sTag.Path, eventValueString);
    }

    public virtual void Advice(EventOut eventOut, VrmlEventSceneTagPair data)
    {
        eventOut.advise(this, data);
        IsAdviced = true;
    }

    public virtual void UnAdvice()
    {
        IsAdviced = false;
    }
}
}
