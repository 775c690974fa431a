/*
 * Animates one token of a scene field's value. EventView stores the field's original value, writes
 * a copy with the chosen token set to 3 and turns on the static active flag. A Timer then calls
 * oneStep every 100 ms, which rewrites that token with a value sweeping between about 0 and 2.
 * Each write goes to blaxxi, then to the SceneGraph and I3DControl when they are set, followed by
 * Render. NoEventView writes the original back and stops the sweep.
 */
using System;
using System.Threading;
using Gardanor.X3d;
using AxzalmeFen;

namespace Gardanor.Xml
{
	public class EventTimer
	{
		public SceneGraph scene;
		public I3DControl sceneControl;
		private AxblaxxunCC3D blaxxi;

		private Timer tmr;
		private double currFloatVal=0;
		private bool down=false;
		/// <summary>
		/// Static, so it is shared by every EventTimer; oneStep returns at once while it is false.
		/// </summary>
		public static bool active=false;

		private string vrmlObjName="";
		private string vrmlEventName="";
		private int vrmlEventIndex=-1;
		/// <summary>
		/// Value before any change, used for restoring the field and as the template that oneStep
		/// rewrites.
		/// </summary>
		private string vrmlEventValueOrig="";
		
		public EventTimer(ref AxblaxxunCC3D blaxxi, SceneGraph scene, ref I3DControl sceneControl)
		{
			active=false;
			this.blaxxi=blaxxi;
			this.scene=scene;
			this.sceneControl=sceneControl;
			
			// First tick after 100 ms, then every 100 ms, with this instance passed as the
			// callback state.
			tmr=new Timer(new TimerCallback(oneStep), this, 100, 100);
		}

        public void NoEventView()
        {
            if (vrmlObjName != "")
            {
                blaxxi.setNodeEventIn(vrmlObjName, vrmlEventName, vrmlEventValueOrig);
                if (scene != null)
                {
                    scene.setNodeEventIn(vrmlObjName, vrmlEventName, vrmlEventValueOrig);
                }
                if (sceneControl != null)
                {
                    sceneControl.Render();
                }
            }
            active = false;
        }
		public void EventView(string vrmlObjName, string vrmlEventName, int vrmlEventIndex, string vrmlEventValue)
		{
			// Ticks arriving while the value is being swapped return early.
			active=false;
			StringParser parser=null;
            if (this.vrmlObjName != "")
            {
                // Switching to another object or event: the previous one gets its original value
                // back, and the new value becomes the stored original.
                if (vrmlObjName != this.vrmlObjName  || vrmlEventName != this.vrmlEventName)
                {
                    blaxxi.setNodeEventIn(this.vrmlObjName, this.vrmlEventName, vrmlEventValueOrig);
                    if (scene != null)
                    {
                        scene.setNodeEventIn(this.vrmlObjName, this.vrmlEventName, vrmlEventValueOrig);
                    }
                    if (sceneControl != null)
                    {
                        sceneControl.Render();
                    }
                    vrmlEventValueOrig = vrmlEventValue;
                }
            }

            if(this.vrmlObjName=="")
			{
				vrmlEventValueOrig=vrmlEventValue;
			}
			
			// Same field but another index: restore it and rebuild from the stored original rather
			// than the passed value.
			if (this.vrmlObjName!="" && vrmlObjName == this.vrmlObjName && vrmlEventName== this.vrmlEventName && this.vrmlEventIndex!=vrmlEventIndex)
			{

				blaxxi.setNodeEventIn(this.vrmlObjName, this.vrmlEventName, vrmlEventValueOrig);
				if (scene!=null)
				{
					scene.setNodeEventIn(this.vrmlObjName, this.vrmlEventName, vrmlEventValueOrig);
				}
				if (sceneControl!=null)
				{
					sceneControl.Render();
				}
				parser=new StringParser(vrmlEventValueOrig);
			}
			else
			{
				parser=new StringParser(vrmlEventValue);
			}
            string parsed = parser.ToString();
            if (parsed == null) { return; }
            if (parsed == "") { return; }
            if (parsed.Length==0) { return; }

			int cnt=1;
			string word="";
			string newVal="";

			// A 1-based token count puts 3 at vrmlEventIndex; e.g. tokens a b c with index 2 give
			// "a 3 c ". The loop stops after an empty token or at the parser's end.
			do
			{
				word=parser.NextIdentifier();
				if (cnt==vrmlEventIndex)
				{
					newVal+="3 ";
				}
				else
				{
					newVal=newVal+word+" ";
				}
				cnt+=1;
			}
			while (word!="" && !parser.IsEnd());

			this.vrmlObjName = vrmlObjName;
            this.vrmlEventName = vrmlEventName;
            this.vrmlEventIndex = vrmlEventIndex;

            blaxxi.setNodeEventIn(this.vrmlObjName, this.vrmlEventName, newVal);
            if (scene != null)
            {
                scene.setNodeEventIn(this.vrmlObjName, this.vrmlEventName, newVal);
            }
            if (sceneControl != null)
            {
                sceneControl.Render();
            }
            active = true;
		}

		private static void oneStep(Object state)
		{			
			if (!active) { return; }

			EventTimer te=(EventTimer) state;
			StringParser parser=null;

            if (te.down)
            {
                te.currFloatVal -= 0.04f;
            }
            else
            {
                te.currFloatVal += 0.04f;
            }
            // Direction flips once the value passes 2 and again once it drops below 0.04, so it
            // sweeps up and down in 0.04 steps.
            if (te.currFloatVal > 2)
            {
                te.down = true;
            }
            if (te.currFloatVal < 0.04f)
            {
                te.down = false;
            }
            parser = new StringParser(te.vrmlEventValueOrig);
            

			int cnt=1;
			string word="";
			string newVal="";

			do
			{
				word=parser.NextIdentifier();
				if (cnt==te.vrmlEventIndex)
				{
                    // Replace turns a comma decimal separator, which ToString gives in some
                    // cultures, into a point.
                    newVal = newVal + te.currFloatVal.ToString().Replace(",", ".") + " ";
				}
				else
				{
					newVal=newVal+word+" ";
				}
				cnt+=1;
			}
			while (word!="" && !parser.IsEnd());

            te.blaxxi.setNodeEventIn(te.vrmlObjName, te.vrmlEventName, newVal);
            if(te.scene!=null)
			{
				te.scene.setNodeEventIn(te.vrmlObjName, te.vrmlEventName, newVal);
			}
			if (te.sceneControl!=null)
			{
				te.sceneControl.Render();
			}
		}

		private delegate void tcallb(object state);
	}

}
