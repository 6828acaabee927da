/*
 * Writes colored log text to a main RichTextBox and, while raw mode is on, mirrors it into a
 * second raw box, with a StatusBar reporting errors. A caller builds it with the three controls,
 * may toggle mirroring with setRawState, then calls statusWrite for text that can run on or
 * statusWriteLN for whole lines. Each box keeps its own pending-newline flag, and a change to the
 * error or comment color first inserts a line break. Exceptions from either box are caught and
 * printed to the console, so a failure on the raw box does not stop the main-box write.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DS28E05_Evaluation_Program
{
    public class LogIO
    {

            /// <summary>
            /// When true, every write is also mirrored to rawbox; it starts false, so only the main
            /// box is written until setRawState(true).
            /// </summary>
            private bool inraw;
            /// <summary>
            /// Pending-newline flags for box and rawbox: set at start and by an empty-string
            /// statusWrite, cleared after every write; while set, statusWrite ends its text with a
            /// line break.
            /// </summary>
            private bool newline = true;
            private bool rawnewline = true;
            private RichTextBox box;
            private RichTextBox rawbox;
            private StatusBar status;
            
            /// <summary>
            /// Public and mutable; the write methods compare against ERROR_COLOR and COMMENT_COLOR
            /// to decide separators and status text, so reassigning them changes which writes
            /// trigger those.
            /// </summary>
            public Color COMMENT_COLOR = Color.Black;
            public Color RX_COLOR = Color.Red;
            public Color TX_COLOR = Color.Blue;
            public Color ERROR_COLOR = Color.Purple;

            public LogIO(RichTextBox logbox, RichTextBox rawlogbox, StatusBar statusbar)
            {
                box = logbox;
                rawbox = rawlogbox;
                status = statusbar;
            }

            public void setRawState(bool current_raw)
            {
                inraw = current_raw;
            }

            /// <summary>
            /// Example from a fresh instance: statusWrite("A") writes "A" plus a line break, then
            /// statusWrite("B") writes "B" with no break, so later text runs on the same line until
            /// an empty-string call sets the flag again.
            /// </summary>
            public void statusWrite(String str, Color col)
            {
                if (inraw)
                {
                    try
                    {
                        // An empty string re-arms the flag, so this call itself appends only a
                        // line break.
                        if (str.Length == 0)
                        {
                            rawnewline = true;
                        }

                        // A separator line is inserted only on a change of color, and only into
                        // the error or comment color; repeated writes in one color run on.
                        if (rawbox.SelectionColor != col)
                        {
                            if (col == ERROR_COLOR)
                            {
                                rawbox.AppendText(Environment.NewLine);
                            }
                            if (col == COMMENT_COLOR)
                            {
                                rawbox.AppendText(Environment.NewLine);
                            }
                        }

                        rawbox.SelectionColor = col;

                        if (rawnewline)
                        {
                            rawbox.AppendText(str + Environment.NewLine);

                            rawbox.Focus();
                            rawbox.ScrollToCaret();
                        }
                        else
                        {
                            rawbox.AppendText(str);
                        }

                        rawnewline = false;
                    }
                    catch (Exception e)
                    {
                        Console.Out.WriteLine(e);
                    }
                }

                try
                {
                    if (str.Length == 0)
                    {
                        newline = true;
                    }

                    // The status bar is touched only on a color change: switching to ERROR_COLOR
                    // shows the text, switching to any other color resets it to Normal.
                    if (box.SelectionColor != col)
                    {
                        if (col == ERROR_COLOR)
                        {
                            box.AppendText(Environment.NewLine);
                            status.Text = "ERROR: " + str;
                        }
                        else
                        {
                            status.Text = "Normal";
                        }

                        if (col == COMMENT_COLOR)
                        {
                            box.AppendText(Environment.NewLine);
                        }
                    }

                    box.SelectionColor = col;

                    if (newline)
                    {
                        box.AppendText(str + Environment.NewLine);

                        // Focus and scrolling happen only on line-ending writes, not on run-on
                        // fragments.
                        box.Focus();
                        box.ScrollToCaret();
                    }
                    else
                    {
                        box.AppendText(str);
                    }

                    newline = false;
                }
                catch (Exception e)
                {
                    // Errors, such as a null str failing at str.Length, are only printed to the
                    // console; that text is missing from the box.
                    Console.Out.WriteLine(e);
                }
            }


            /// <summary>
            /// Like statusWrite but always ends str with a line break and scrolls; it clears both
            /// flags, so a following statusWrite continues without a trailing break.
            /// </summary>
            public void statusWriteLN(String str, Color col)
            {
                if (inraw)
                {
                    try
                    {
                        if (rawbox.SelectionColor != col)
                        {
                            if (col == ERROR_COLOR)
                            {
                                rawbox.AppendText(Environment.NewLine);
                            }
                            if (col == COMMENT_COLOR)
                            {
                                rawbox.AppendText(Environment.NewLine);
                            }
                        }

                        rawbox.SelectionColor = col;

                        rawbox.AppendText(str + Environment.NewLine);

                        rawbox.Focus();
                        rawbox.ScrollToCaret();

                        rawnewline = false;
                    }
                    catch (Exception e)
                    {
                        Console.Out.WriteLine(e);
                    }
                }

                try
                {
                    if (box.SelectionColor != col)
                    {
                        if (col == ERROR_COLOR)
                        {
                            box.AppendText(Environment.NewLine);
                            // A null str gives just "ERROR: " here, since C# concatenation treats
                            // a null string as empty.
                            status.Text = "ERROR: " + str;
                        }
                        else
                        {
                            status.Text = "Normal";
                        }

                        if (col == COMMENT_COLOR)
                        {
                            box.AppendText(Environment.NewLine);
                        }
                    }

                    box.SelectionColor = col;

                    box.AppendText(str + Environment.NewLine);

                    box.Focus();
                    box.ScrollToCaret();

                    newline = false;
                }
                catch (Exception e)
                {
                    Console.Out.WriteLine(e);
                }
            }
    }
}
