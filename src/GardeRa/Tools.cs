/*
 * Static helpers that move strings and bytes between managed objects and raw sbyte buffers,
 * convert color formats, load images without holding the file open, and parse floats in two
 * decimal styles. They also count grid distances on square and hex maps, append lines to a chat
 * RichTextBox with optional bold and file logging, and copy directory trees.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Text;
using System.Collections;

using GardeRa;

namespace GardeRa
{
    public partial class Tools
    {
        /// <summary>
        /// Writes the UTF-8 bytes with no terminating zero and stores the byte count in *p_length.
        /// The buffer must hold the encoded length, which can exceed the character count: "é" takes
        /// 2 bytes.
        /// </summary>
        unsafe public static void StoreEncodedStringInByteArray(sbyte* p_Dest, string p_Source, int *p_length)
        {
            int index;
            IEnumerator myEnumerator;

            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            byte[] nameCharArray = encoding.GetBytes(p_Source);
            myEnumerator = nameCharArray.GetEnumerator();

            index = 0;
            while (myEnumerator.MoveNext())
            {
                byte myByte = (byte)myEnumerator.Current;
                *(p_Dest + index++) = (sbyte)myByte;
            }

            (*p_length) = index;
        }

        /// <summary>
        /// The reverse of StoreEncodedStringInByteArray: reads exactly *p_length bytes and decodes
        /// them as UTF-8. A length of 0 gives "".
        /// </summary>
        unsafe public static string GetEncodedStringFromByteArray(sbyte* p_Source, int *p_length)
        {
            int index;

            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            byte[] myByteArray = new byte [(*p_length)];
            for (index = 0; index < (*p_length); index++)
            {
                myByteArray[index] = (byte)(*(p_Source + index));
            }

            return encoding.GetString(myByteArray);
        }

        /// <summary>
        /// Each char is cut to its low 8 bits, not encoded, so 'é' (U+00E9) becomes the byte 0xE9
        /// and higher characters lose their high byte. A zero is appended, so the destination needs
        /// Length + 1 bytes.
        /// </summary>
        unsafe public static void CopyStringToCharArray(
            sbyte* p_Dest, 
            string p_Source)
        {
            int length;
            length  = 0;
            while(length < p_Source.Length )
            {
                *(p_Dest + length) = (sbyte)p_Source[length];
                length++;
            }
            *(p_Dest + p_Source.Length) = (sbyte)0;
        }

        /// <summary>
        /// Reads up to the first zero byte.
        /// </summary>
        unsafe public static string CopyCharArrayToString(
            sbyte* p_Source)
        {
            return new string(p_Source);
        }


        /// <summary>
        /// Parses hex digits case-insensitively and skips every other character, so a leading '#'
        /// is ignored. For example, "ff8000" gives 0xFF8000, and the alpha bits make it 0xFFFF8000.
        /// </summary>
        unsafe public static int ConvertColorStringToArgb(sbyte *p_color)
        {
            int retval = 0;
            uint i;
            
            for (i = 0; i < GardeRa.Module1.strlen(p_color); i++)
            {
                if (p_color[i] >= '0' && p_color[i] <= '9')
                {
                    retval = (retval * 16) + (p_color[i] - '0');
                }
                else if (p_color[i] >= 'a' && p_color[i] <= 'f')
                {
                    retval = (retval * 16) + 10 + (p_color[i] - 'a');
                }
                else if (p_color[i] >= 'A' && p_color[i] <= 'F')
                {
                    retval = (retval * 16) + 10 + (p_color[i] - 'A');
                }
            }

            // Forces full alpha, so the top byte parsed from an 8-digit string is overwritten with
            // 0xFF.
            retval |= unchecked ((int)0xff000000);
            return retval;
        }

        /// <summary>
        /// Returns an array two bytes longer than the copied data, with those two bytes left zero.
        /// </summary>
        unsafe public static byte[] CopyByteArrayToMgArray(
            sbyte * p_SrcBuffer,	// [out] Pointer to buffer containing bytes being copied.
	        uint p_SrcBufferSize // [in] Size of the buffer holding the Source Array.
            )
        {
            byte[] mgArray;

            mgArray = new byte[p_SrcBufferSize + 2];
            System.Runtime.InteropServices.Marshal.Copy(
                new IntPtr(p_SrcBuffer),
                mgArray,
                0,
                (int)p_SrcBufferSize);

            return mgArray;
        }

        /// <summary>
        /// Copies every element, including any trailing bytes. After CopyByteArrayToMgArray that
        /// means size + 2 bytes, which the destination must hold.
        /// </summary>
        unsafe public static void CopyMgArrayToByteArray(
            sbyte* p_DestBuffer,
            byte[] p_MgArray)
        {
            int i;

            for (i = 0; i < p_MgArray.Length; i++)
            {
                *(p_DestBuffer + i) = (sbyte)p_MgArray[i];
            }
        }

        /// <summary>
        /// Packs R into the low byte, then G, then B, and drops alpha. For example, R=0x12, G=0x34,
        /// B=0x56 gives 0x563412.
        /// </summary>
        public static int ConvertColorToBBGGRR(Color p_color)
        {
            return ((int)p_color.R) + (((int)p_color.G) << 8) + (((int)p_color.B) << 16);
        }

        //
        // This function allows you to read an Image without locking 
        // it to the file while the program is running
        //
        public static Image ImageFromFile(string p_file)
        {
            System.IO.MemoryStream fs = null;

            // Returns null both when the file is absent and when Image.FromStream throws. The
            // image reads from its stream as long as it lives, so it gets a copy of the file in
            // memory, left open with it.
            if (!File.Exists(p_file))
            {
                return null;
            }
            fs             = new MemoryStream(File.ReadAllBytes(p_file));
            Image img      = null;
            try
            {
                img = Image.FromStream(fs);
            }
            catch (Exception)
            {
            }
            if (img == null)
            {
                fs.Close();
                return null;
            }
            return img;
        }

        /// <summary>
        /// A comma after the first character selects Danish parsing, with a comma decimal and a
        /// period group separator. Otherwise en-US is used. For example, "1,5" and "1.5" both give
        /// 1.5, and "1.000,5" gives 1000.5. Text that cannot be parsed throws from float.Parse.
        /// </summary>
        public static float ToSingle(string p_value)
        {
            float retval;


            if (p_value.IndexOf(',') > 0)
            {
                retval = float.Parse(p_value, new System.Globalization.CultureInfo("da-DK", false));
            }
            else
            {
                retval = float.Parse(p_value, new System.Globalization.CultureInfo("en-US", false));
            }

            return retval;
        }
        
        
        /// <summary>
        /// Counts the longer axis in full and then adds the shorter axis according to the rule.
        /// Saga adds all of it, Chebyshev adds none, and the default adds half, rounded down. For
        /// example, (5,-3) gives 8, 5 and 6. Saga wins when both flags are set, and equal axes take
        /// the else branch with the same result.
        /// </summary>
        public static int CountSquares(int p_horizontalQty, int p_verticalQty,
            bool p_chebyshev, bool p_saga)
        {
            int qty = 0;

			if (System.Math.Abs (p_horizontalQty) > System.Math.Abs (p_verticalQty))
			{
				qty = System.Math.Abs (p_horizontalQty);

                if (p_saga)
                {
				    qty += System.Math.Abs (p_verticalQty);
                }
                else if (!p_chebyshev)
                {
                    qty += System.Math.Abs(p_verticalQty)/2;
                }
			} 
			else
            {
                qty = System.Math.Abs(p_verticalQty);

                if (p_saga)
                {
                    qty += System.Math.Abs (p_horizontalQty);
                }
                else if (!p_chebyshev)
                {
                    qty += System.Math.Abs(p_horizontalQty)/2;
                }
            }

            return qty;
        }
        /// <summary>
        /// Takes a displacement in cell units and snaps it to the nearest hex center. Columns are
        /// √3/2 apart, and odd ones are shifted half a cell; with p_sideways, rows take that role.
        /// It then counts steps to that center. The optional pointers receive the chosen center's
        /// coordinates.
        /// </summary>
        unsafe public static int CountHexes(float p_horizontalQty, float p_verticalQty, bool p_sideways, float *p_hexMoveX, float *p_hexMoveY)
        {
		    int qty;
            int dy = 0, dx = 0;
		    int centerx, centery;

		    int x, y;

            if (p_sideways == false)
		    {
			    // A rough first guess from truncation. The 3x3 search below corrects it.
			    centerx = (int)(p_horizontalQty / (Math.Sqrt (3.0) / 2));

			    if ((centerx & 1) != 0)
			    {
				    centery = (int)(p_verticalQty + 1);
			    }
			    else
			    {
				    centery = (int)(p_verticalQty + 0.5);
			    }
		    }
		    else
		    {
			    centery = (int)(p_verticalQty / (Math.Sqrt (3.0) / 2));

			    if ((centery & 1) != 0)
			    {
				    centerx = (int)(p_horizontalQty + 1);
			    }
			    else
			    {
				    centerx = (int)(p_horizontalQty + 0.5);
			    }
		    }


		    // -1 means nothing has been chosen yet. Squared distances are never negative, so the
		    // first candidate is always taken. A later tie does not replace it, because the test
		    // is strict <.
		    float bestDist = -1;

		    for (x = centerx - 1; x <= centerx + 1; x++)
		    {
			    for (y = centery - 1; y <= centery + 1; y++)
			    {
				    float hx, hy;
				    float dist;

				    if (p_sideways == false)
				    {
					    hx = (float)(x * (Math.Sqrt (3.0) / 2));
					    hy = y;

					    if ((x & 1) != 0)
					    {
						    hy = y - (float)0.5;
					    }
				    }
				    else
				    {
					    hx = x;
					    hy = (float)(y * (Math.Sqrt (3.0) / 2));

					    if ((y & 1) != 0)
					    {
						    hx = x - (float)0.5;
					    }
				    }

				    // For example, with (0.9, 0.4), the guess is column 1, row 1. The center
				    // (0.866, 0.5) is the closest, so dx=1 and dy=1.
				    dist = (hx - p_horizontalQty) * (hx - p_horizontalQty) + (hy - p_verticalQty) * (hy - p_verticalQty);

				    if (bestDist < 0 || dist < bestDist)
				    {
					    bestDist = dist;
					    dx = x;
					    dy = y;

					    // Null pointers are skipped, so callers may ask for neither, one or both
					    // coordinates.
					    if (p_hexMoveX != null)
					    {
						    *p_hexMoveX = hx;
					    }
					    if (p_hexMoveY != null)
					    {
						    *p_hexMoveY = hy;
					    }
				    }
			    }
		    }


		    // A move left or up counts as its mirror image, right or down. Odd columns (odd rows
		    // when sideways) sit half a cell back, so there the mirrored index is one more.
		    if (p_sideways)
		    {
			    dy = Math.Abs(dy);
			    if (dx < 0)
			    {
				    dx = (dy & 1) - dx;
			    }
			    // Zigzagging across dy rows also moves up to (dy+1)/2 cells along x at no extra
			    // cost. Only the excess adds steps.
			    int coveredCrossSteps = (dy + 1) / 2;

			    if (dx > coveredCrossSteps)
			    {
				    qty = dy + dx - coveredCrossSteps;
			    }
			    else
			    {
				    qty = dy;
			    }
		    } 
		    else
		    {
			    dx = Math.Abs(dx);
			    if (dy < 0)
			    {
				    dy = (dx & 1) - dy;
			    }
			    // For example, dx=3 and dy=2 give covered 2 and 3 steps, while dy=4 gives 3+4-2=5.
			    // dx=1 and dy=-1 mirror to dy=2, which gives 1+2-1=2.
			    int coveredCrossSteps = (dx + 1) / 2;

			    if (dy > coveredCrossSteps)
			    {
				    qty = dx + dy - coveredCrossSteps;
			    }
			    else
			    {
				    qty = dx;
			    }
		    }

		    return qty;
        }
		
        /// <summary>
        /// The same as the full overload without logging.
        /// </summary>
        public static void AddToChatControl(RichTextBox p_richText, string p_text)
        {
            AddToChatControl(p_richText, p_text, false, "");
        }

        /// <summary>
        /// Appends the line, bold when it starts with "[b]" (after any "* "), the marker dropped,
        /// and scrolls to the end. With p_log the line is also appended to the file p_filePath.
        /// </summary>
        public static void AddToChatControl(RichTextBox p_richText, string p_text, bool p_log, string p_filePath)
        {
            // For example, "* [b]Hi" gives markerIndex 2, bold, and "* Hi". The "* " stays, and
            // the whole line is styled.
            int markerIndex = p_text.StartsWith("* ") ? 2 : 0;
            bool bold = string.CompareOrdinal(p_text, markerIndex, "[b]", 0, 3) == 0;
            string text = bold ? p_text.Remove(markerIndex, 3) : p_text;

            // The start is taken before appending, so the selection covers only the new line, not
            // its "\n", and earlier lines keep their styles.
            int start = p_richText.TextLength;
            p_richText.AppendText(text + "\n");
            p_richText.Select(start, text.Length);
            // The style is built from the control's base font, not from the previous line.
            p_richText.SelectionFont = new Font(p_richText.Font, bold ? FontStyle.Bold : FontStyle.Regular);
            // Collapsing the selection to the end makes ScrollToCaret show the newest line.
            p_richText.Select(p_richText.TextLength, 0);
            p_richText.ScrollToCaret();

            if (p_log)
            {
                // The logged text has the "[b]" marker removed and ends with Environment.NewLine,
                // while the control uses "\n". AppendAllText creates the file if it is missing.
                File.AppendAllText(p_filePath, text + Environment.NewLine);
            }
        }

        unsafe public static void AddToChatControl(RichTextBox p_richText, sbyte *p_text)
        {
            // A null or empty buffer adds nothing. Otherwise the text is added without logging.
            if (p_text != null && GardeRa.Module1.strlen(p_text) > 0)
            {
                AddToChatControl(p_richText, new string(p_text));
            }
        }

        
        /// <summary>
        /// Existing destination files are never overwritten. Subfolders are created before
        /// recursing, but p_directoryDest itself must already exist. Paths are joined with a
        /// slash.
        /// </summary>
        public static bool CopyDirectory(string p_directorySrc, string p_directoryDest)
		{
			string[] files;
            string[] directories;

			string fileName;
			string directoryName;

			directories = null;
			fileName = null;

            // Files are copied before subfolders are handled.
            files = System.IO.Directory.GetFiles(p_directorySrc);

            foreach (string s in files)
            {
				// Create the path to the new copy of the file.
				fileName = p_directoryDest + @"/" + Path.GetFileName(s);

				// Copy the file.
				if (!File.Exists (fileName))
				{
					File.Copy(s, fileName);
				}
            }

            directories = System.IO.Directory.GetDirectories(p_directorySrc);

            foreach (string s in directories)
            {
				// Create the path to the new copy of the directory.
				directoryName = p_directoryDest + @"/" + Path.GetFileName(s);

				// Create the directory.
				if (!Directory.Exists (directoryName))
				{
					Directory.CreateDirectory(directoryName);
				}

				// Passes the same path as directoryName. Every call shown returns true, so
				// failures from the file or directory calls surface as exceptions.
				if (CopyDirectory(s, p_directoryDest + @"/" + Path.GetFileName(s)) == false)
				{
					return false;
				}

            }

			return true;
		}
    }
}
