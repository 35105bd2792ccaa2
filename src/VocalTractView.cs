/*
 * Holds the process-wide native models that the views and dialogs read and write, and moves a
 * speaker's data between an XML file and native memory. loadSpeakerData fills the tract's
 * parameter array and the phone list from the file, and saveSpeakerData writes the same elements
 * back, so a saved file loads into the same state. Phones are fixed-size records addressed by
 * slot. Consonant degrees form a square table of doubles indexed by consonant slot and vowel slot,
 * where -1 means no degree. Both directions use the invariant number format.
 */
using System;
using System.Xml;

/// <summary>
/// The vocal tract, its phone list and its acoustic options, shared by all views and dialogs, and
/// the speaker file that holds the tract's parameters, the phones and the consonant degrees.
/// </summary>
internal static unsafe class VocalTractView
{
    internal static VocalTract* vocalTract = null;
    internal static PhoneList* phoneList = null;
    internal static TlModel* tlModel = null;
    /// <summary> The picture of the tract on the Vocal tract page of the main window. </summary>
    internal static VocalTractVis vocalTractVis = null;

    private const int PHONE_SIZE = 424;
    /// <summary>
    /// Also the side of the square degree table, which has 256 × 256 entries.
    /// </summary>
    private const int NUMBER_OF_PHONES = 256;

    /// <summary>
    /// Reads a speaker file: with withTract the 25 parameters of the tract (whose sections are then
    /// recomputed), with withPhones the phones and the consonant degrees of the list. Returns false
    /// when the file cannot be read.
    /// </summary>
    internal static bool loadSpeakerData(string fileName, VocalTract* tract, PhoneList* list, bool withTract, bool withPhones)
    {
        XmlDocument doc = new XmlDocument();
        // Any exception, from a missing file, malformed XML, a badly formed number or too few
        // values, ends the load with false. Whatever was written to native memory before the
        // failure stays there.
        try
        {
            doc.Load(fileName);
            XmlElement root = doc.DocumentElement;

            if (withTract)
            {
                int i = 0;
                foreach (XmlElement e in root.SelectNodes("vocal_tract/param"))
                {
                    // Param elements beyond NUM_PARAMS are ignored; if the file has fewer, the
                    // remaining parameters keep their values.
                    if (i >= VocalTract.NUM_PARAMS) break;
                    // Parameter i lies PARAM_SIZE bytes after parameter i-1 inside the tract
                    // block.
                    TractParam* param = (TractParam*)((byte*)tract + VocalTract.PARAM_OFFSET + i * VocalTract.PARAM_SIZE);
                    Module1.StringToNativeANSI(e.GetAttribute("name"), &param->name.e0, 32);
                    param->min = double.Parse(e.GetAttribute("min"), MainWin.numberFormat);
                    param->max = double.Parse(e.GetAttribute("max"), MainWin.numberFormat);
                    param->neutral = double.Parse(e.GetAttribute("neutral"), MainWin.numberFormat);
                    param->value = double.Parse(e.GetAttribute("value"), MainWin.numberFormat);
                    i++;
                }
                // Called after the loop, so it works on the complete parameter set.
                Module1.calculateTVParams(tract);
            }

            if (withPhones)
            {
                Module1.ClearPhoneTable(list);
                double* table = (double*)((byte*)list + PhoneList.TABLE_OFFSET);
                // -1 marks a pair with no degree. saveSpeakerData skips such entries, so pairs
                // absent from the file stay absent.
                for (int k = 0; k < NUMBER_OF_PHONES * NUMBER_OF_PHONES; k++) table[k] = -1.0;

                foreach (XmlElement e in root.SelectNodes("phones/phone"))
                {
                    // Phones take free slots in file order; once the list is full (-1), the
                    // remaining phones are dropped.
                    int slot = Module1.FindFreePhoneSlot(list);
                    if (slot == -1) break;
                    byte* phone = (byte*)list + slot * PHONE_SIZE;
                    // A nonzero first byte marks the slot as used, and saveSpeakerData writes only
                    // such slots.
                    phone[0] = 1;
                    phone[1] = 0;
                    Module1.StringToNativeANSI(e.GetAttribute("name"), (sbyte*)phone + 2, 16);
                    readDoubles(e.GetAttribute("values"), (double*)(phone + 24));
                    readDoubles(e.GetAttribute("dominances"), (double*)(phone + 224));
                }

                // Degrees are read after all phones, since both names must already be in the list;
                // a pair with an unknown name is skipped. Consonant slot 3 with vowel slot 10 goes
                // to entry 3*256+10 = 778.
                foreach (XmlElement e in root.SelectNodes("consonant_degrees/degree"))
                {
                    int c = findPhone(list, e.GetAttribute("consonant"));
                    int v = findPhone(list, e.GetAttribute("vowel"));
                    if (c != -1 && v != -1)
                        table[c * NUMBER_OF_PHONES + v] = double.Parse(e.GetAttribute("value"), MainWin.numberFormat);
                }
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Writes a speaker file: with withTract the 25 parameters, with withPhones the used phones and
    /// the consonant degrees computed so far. Returns false when the file cannot be written.
    /// </summary>
    internal static bool saveSpeakerData(string fileName, VocalTract* tract, PhoneList* list, bool withTract, bool withPhones)
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        try
        {
            // The using block closes the writer, so the file is complete when true is returned.
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteStartElement("speaker");
                if (withTract)
                {
                    w.WriteStartElement("vocal_tract");
                    for (int i = 0; i < VocalTract.NUM_PARAMS; i++)
                    {
                        TractParam* param = (TractParam*)((byte*)tract + VocalTract.PARAM_OFFSET + i * VocalTract.PARAM_SIZE);
                        w.WriteStartElement("param");
                        // Names are read back from the native fields up to their terminating zero.
                        w.WriteAttributeString("name", new string(&param->name.e0));
                        w.WriteAttributeString("min", param->min.ToString(MainWin.numberFormat));
                        w.WriteAttributeString("max", param->max.ToString(MainWin.numberFormat));
                        w.WriteAttributeString("neutral", param->neutral.ToString(MainWin.numberFormat));
                        w.WriteAttributeString("value", param->value.ToString(MainWin.numberFormat));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                if (withPhones)
                {
                    w.WriteStartElement("phones");
                    for (int p = 0; p < NUMBER_OF_PHONES; p++)
                    {
                        byte* phone = (byte*)list + p * PHONE_SIZE;
                        if (phone[0] == 0) continue;
                        w.WriteStartElement("phone");
                        w.WriteAttributeString("name", new string((sbyte*)phone + 2));
                        w.WriteAttributeString("values", writeDoubles((double*)(phone + 24)));
                        w.WriteAttributeString("dominances", writeDoubles((double*)(phone + 224)));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();

                    w.WriteStartElement("consonant_degrees");
                    double* table = (double*)((byte*)list + PhoneList.TABLE_OFFSET);
                    for (int c = 0; c < NUMBER_OF_PHONES; c++)
                    {
                        for (int v = 0; v < NUMBER_OF_PHONES; v++)
                        {
                            double degree = table[c * NUMBER_OF_PHONES + v];
                            // Only degrees that exist and whose consonant and vowel slots are both
                            // in use are written, matching what loadSpeakerData can read back.
                            if (degree < 0.0 || ((byte*)list)[c * PHONE_SIZE] == 0 || ((byte*)list)[v * PHONE_SIZE] == 0) continue;
                            w.WriteStartElement("degree");
                            w.WriteAttributeString("consonant", new string((sbyte*)list + c * PHONE_SIZE + 2));
                            w.WriteAttributeString("vowel", new string((sbyte*)list + v * PHONE_SIZE + 2));
                            w.WriteAttributeString("value", degree.ToString(MainWin.numberFormat));
                            w.WriteEndElement();
                        }
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary> The slot of the phone with this name in the list, or -1. </summary>
    internal static int findPhone(PhoneList* list, string name)
    {
        // The name is converted into a 16-byte buffer, the same width as the names stored in phone
        // records.
        sbyte* native = stackalloc sbyte[16];
        Module1.StringToNativeANSI(name, native, 16);
        return Module1.FindPhoneIndex(list, native);
    }

    private static void readDoubles(string text, double* dest)
    {
        // Runs of spaces count as one separator. Exactly NUM_PARAMS values are read and extra
        // items are ignored; too few raise an exception, which loadSpeakerData turns into false.
        string[] items = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < VocalTract.NUM_PARAMS; i++)
            dest[i] = double.Parse(items[i], MainWin.numberFormat);
    }

    private static string writeDoubles(double* source)
    {
        // Writes NUM_PARAMS values separated by single spaces, the form readDoubles parses.
        string[] items = new string[VocalTract.NUM_PARAMS];
        for (int i = 0; i < VocalTract.NUM_PARAMS; i++)
            items[i] = source[i].ToString(MainWin.numberFormat);
        return string.Join(" ", items);
    }
}
