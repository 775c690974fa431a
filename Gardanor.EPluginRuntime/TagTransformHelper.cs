/*
 * Turns a pool tag value into the string written to an X3D eventIn. Numeric values go through a
 * double transform, or else through multiplicator, offset and optional clamping, unless the field
 * uses a string transform. The number is then formatted as TRUE/FALSE or a scalar, or spliced into
 * the last known multi-value string at FieldNum. Non-numeric values pass through unchanged or go
 * through a string transform. A controlled transform can block the write, and it asks for a retry
 * through a false return value.
 */
using System.Text;

namespace Gardanor.EPluginRuntime
{
    public class TagTransformHelper
    {
        /// <summary>
        /// Returns false only when a controlled transform is not valid and MustRetry is true; when
        /// it is not valid without a retry, nothing is written but true is returned.
        /// </summary>
        public static bool Transform(BManagementEvent bEvent, Gardanor.Xml.FieldTag fTag, Gardanor.EPluginLib.ITagElement ti)
        {

            bool isValid = true;

            EPluginLib.IControlledTagTransform cTT = null;
            if (fTag.TagTransform != null && fTag.TagTransform is EPluginLib.IControlledTagTransform)
			{
				cTT = (Gardanor.EPluginLib.IControlledTagTransform)fTag.TagTransform;
			}

			string eventString = "";
            double eventValue = 0;

            bool stringTagTransform = false;
            if( fTag.TagTransform != null &&  fTag.TagTransform is EPluginLib.IStringTagTransform) stringTagTransform = true;

            // The numeric path needs both a successful parse and no string transform; for example,
            // "abc" with no transform is written unchanged.
            if (double.TryParse(ti.StringVal, out eventValue) && stringTagTransform == false)
            {
				if (fTag.TagTransform != null && fTag.TagTransform is EPluginLib.IDoubleTagTransform)
				{
					Gardanor.EPluginLib.IDoubleTagTransform dTT = (Gardanor.EPluginLib.IDoubleTagTransform)fTag.TagTransform;
					// When requested, X3DEventInfo[0..3] receive node name, field name, index and
					// field type before the transform runs.
					if (dTT.RequestAdditionalInfo)
					{
                        ti.X3DEventInfo[0] = fTag.NodeName;
                        ti.X3DEventInfo[1] = fTag.FieldName;
                        ti.X3DEventInfo[2] = fTag.FieldNum.ToString();
                        ti.X3DEventInfo[3] = fTag.FieldType;
					}
					eventValue = dTT.TransformDoubleValue(ti);
				}
				else
				{
					double.TryParse(ti.StringVal, out eventValue);
					// Values within 0.0001 of neutral are skipped. For example, "12.5" with
					// Multiplicator 2 and Offset 1 gives 26, and with UseRestrictions and Max 20
					// it is clamped to 20.
					if (fTag.Multiplicator >= 0.9999 && fTag.Multiplicator <= 1.0001)
					{
					  // don't modify it
					}
					else
					{
					  eventValue *= fTag.Multiplicator;
					}
					if (fTag.Offset >= -0.0001 && fTag.Offset <= 0.0001)
					{
					  // don't modify it
					}
					else
					{
					  eventValue += fTag.Offset;
					}

					if (fTag.UseRestrictions)
					{
					  if (eventValue > fTag.Max)
					  {
						eventValue = fTag.Max;
					  }
					  if (eventValue < fTag.Min)
					  {
						eventValue = fTag.Min;
					  }
					}
					
				}
                if (fTag.FieldType == "SFFloat" || fTag.FieldType == "SFBool" || fTag.FieldType == "SFInt32")
                {
                    if (fTag.FieldType == "SFBool")
                    {
                        // Any value of at least 1 becomes TRUE, so 0.5 gives FALSE.
                        if(eventValue >= 1)
                            eventString = "TRUE";
                        else
                            eventString = "FALSE";
                    }
                    else
                        eventString = eventValue.ToString();
                }
                else
                {
                    // Keeps the first FieldNum-1 identifiers of LastValue, skips one, inserts the
                    // value and appends the rest. For example, LastValue "0 1 0" with FieldNum 2
                    // and value 5 gives "0 5 0".
                    StringParser sPars = new StringParser(bEvent.LastValue);
                    StringBuilder strB = new StringBuilder();
                    for (int i = 0; i < fTag.FieldNum - 1; i++)
                    {
                        strB.Append(sPars.NextIdentifier() + " ");
                    }
                    sPars.NextIdentifier();
                    strB.Append(eventValue.ToString() + " ");
                    strB.Append(sPars.RestOfString());

                    eventString = strB.ToString().TrimEnd(' ');
                }
            }
            else
            {
                if (stringTagTransform == false)
                {
                    eventString = ti.StringVal;
                }
                else
                {
                    EPluginLib.IStringTagTransform sTT = (Gardanor.EPluginLib.IStringTagTransform)fTag.TagTransform;
                    if (sTT.RequestAdditionalInfo)
                    {
                        ti.X3DEventInfo[0] = fTag.NodeName;
                        ti.X3DEventInfo[1] = fTag.FieldName;
                        ti.X3DEventInfo[2] = fTag.FieldNum.ToString();
                        ti.X3DEventInfo[3] = fTag.FieldType;
                    }
                    string eventValueString = sTT.TransformStringValue(ti);

                    // Unlike the numeric path, splicing happens only for FieldNum 1 or more;
                    // otherwise the transformed string replaces the whole value.
                    if (fTag.FieldNum >= 1)
                    {
                        StringParser sPars = new StringParser(bEvent.LastValue);
                        StringBuilder strB = new StringBuilder();
                        for (int i = 0; i < fTag.FieldNum - 1; i++)
                        {
                            strB.Append(sPars.NextIdentifier() + " ");
                        }
                        sPars.NextIdentifier();
                        strB.Append(eventValueString.ToString() + " ");
                        strB.Append(sPars.RestOfString());

						eventValueString = strB.ToString().TrimEnd(' ');
                    }

                    eventString = eventValueString;
                }
            }

			bool writeValue = true;
			// The controlled transform is checked only after the string is built, and it can only
			// stop the write, not change the string.
			if (cTT != null)
			{
				writeValue = cTT.IsValid();
				if (!writeValue)
				{
					if (cTT.MustRetry())
					{
						isValid = false;
					}
				}
			}
			if (writeValue)
			{
				bEvent.ValueAsString = eventString;
			}

            return isValid;

        }
    }
}
