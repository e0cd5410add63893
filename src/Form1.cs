/*
 * Connects to a PLC over ISO-TCP through libnodave, then polls one input byte and one output byte
 * every 500 ms and shows them. It also reads four data-block bytes on request and toggles an
 * output byte on each click. ConnectPLC builds the socket, then the interface, then the
 * connection, in that order. It sets the connected flag that the timer and the read and write
 * handlers check first. The timer ticks from startup but does nothing until that flag is true, and
 * input bits are painted onto eight buttons found by their captions.
 */
using System;

namespace S7Communication
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Form1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Set only by ConnectPLC. The timer and the read and write handlers return at once while
        /// it is false.
        /// </summary>
        bool connected;
        public libnodave.daveOSserialType fds;
        public libnodave.daveInterface di;
        public libnodave.daveConnection dc;
        public int res;
        /// <summary>
        /// The designer caption, captured on Load, so that each status change rebuilds the caption
        /// from it instead of adding to the last status.
        /// </summary>
        string title;
        bool disable;
        /// <summary>
        /// Chooses the next byte Button12 writes: true writes 7, false writes 0, and each click
        /// flips it.
        /// </summary>
        bool mode;

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txIPAddress;
        internal System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.TextBox txStart;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox txValue;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Button Button2;
        internal System.Windows.Forms.Timer Timer1;
        internal System.Windows.Forms.Button Button3;
        internal System.Windows.Forms.Button Button4;
        internal System.Windows.Forms.Button Button5;
        internal System.Windows.Forms.Button Button6;
        internal System.Windows.Forms.Button Button7;
        internal System.Windows.Forms.Button Button8;
        internal System.Windows.Forms.Button Button9;
        internal System.Windows.Forms.Button Button10;
        internal System.Windows.Forms.Button Button12;
        internal System.Windows.Forms.Button Button13;

        public Form1()
        {
            // Load fires only when the form is shown, after InitializeComponent has set the
            // caption, so title gets the designer text.
            Load += Form1_Load;
            connected = false;
            disable = false;
            mode = true;
            InitializeComponent();
        }
        /// <summary>
        /// Pings the text in txIPAddress with a 1000 ms timeout. Any exception, such as one from
        /// text that names no host, counts as unreachable.
        /// </summary>
        public bool Ping()
        {
            try
            {
                return My.MyProject.Computer.Network.Ping(txIPAddress.Text,1000);
                
            }
            catch (Exception)
            {
                
                return false;
            }

        }

        public void ConnectPLC()
        {
            // A connection that is open already is closed before a new one is tried.
            if (connected)
                libnodave.closeSocket(fds.rfd);
            if (Ping() == false) {
                connected = false;
                this.Text = title + " DisConnected " + txIPAddress.Text;
                return;
            }
            // The same handle serves both reading and writing. A value of zero or less means the
            // socket did not open.
            fds.rfd = libnodave.openSocket(102, txIPAddress.Text);

            fds.wfd = fds.rfd;

            if (!(fds.rfd > 0))
            {            
                connected = false;
                this.Text = title + " DisConnected " + txIPAddress.Text;
                return;
            }

            // The interface wraps the socket and must be initialised before a connection is made
            // on it. The resulting dc is shared by the timer and every read and write handler.
            di = new libnodave.daveInterface(fds, "IF1", 0, libnodave.daveProtoISOTCP, libnodave.daveSpeed187k);

            di.setTimeout(200);

            // Zero means success here and after connectPLC. Every failure path leaves connected
            // false, closes the socket and puts "DisConnected" in the title.
            res = di.initAdapter();
            if (res != 0)
            {
                libnodave.closeSocket(fds.rfd);
                connected = false;
                this.Text = title + " DisConnected " + txIPAddress.Text;
                return;
            }

            dc = new libnodave.daveConnection(di, 0, 0x0, 0);

            res = dc.connectPLC();
            if (res != 0)
            {
                libnodave.closeSocket(fds.rfd);
                connected = false;
                this.Text = title + " DisConnected " + txIPAddress.Text;
                return;
            }
            connected = true;
            this.Text = title + " Connected " + txIPAddress.Text;
        }
        
        private void Form1_Load(object sender, EventArgs e)
        {
            title = this.Text;
        }

        private void Button12_Click(object sender, EventArgs e)
        {
            // Writes one byte at output address 0, alternating 7 and 0 on successive clicks. mode
            // flips before the write, whatever its result.
            if (!(connected))
                return;
            byte[] buffer = new byte[11];
            if ((mode == true))
            {
                buffer[0] = 7;
                mode = false;
            }
            else
            {
                buffer[0] = 0;
                mode = true;
            }
            dc.writeBytes(libnodave.daveOutputs, 0, 0, 1, buffer);
        }

        /// <summary>
        /// Paints the input buttons from the fixed value 3 without touching the PLC: bits 0 and 1
        /// are set, so Input 1 and Input 2 turn SkyBlue and Input 3 to Input 8 turn Red.
        /// </summary>
        private void Button13_Click(object sender, EventArgs e)
        {
            short val;
            short i;
            val = 3;
            i = 1;
            do
            {
                checked
                {

                    // Masks bit i-1 of val. For i = 2 the mask is 2, and 3 & 2 is nonzero.
                    long nilai = val & (long)Math.Round(Math.Pow(2, (i - 1)));
                    if ((nilai == 0))
                    {
                        getButton(i.ToString()).BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        getButton(i.ToString()).BackColor = System.Drawing.Color.SkyBlue;
                    }
                    i++;
                }

            }
            while (!(i > 8));
        }

        /// <summary>
        /// Scans only the form's direct controls for a button captioned "Input " plus the given
        /// text. It returns null when none matches, and the last match if several do.
        /// </summary>
        public System.Windows.Forms.Button getButton(string input)
        {
            System.Windows.Forms.Button buff = null;
            foreach (System.Windows.Forms.Control x in this.Controls)
            {
                if ((x is System.Windows.Forms.Button))
                {
                    System.Windows.Forms.Button btn = (System.Windows.Forms.Button)x;
                    if (btn.Text == "Input " + input)
                    {
                        buff = btn;
                    }
                }
            }
            return buff;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            if (!(connected))
                return;
            byte[] buffer = new byte[11];
            // The buffer is reused. After this call only byte 0 is meaningful, and it is
            // overwritten by the output read below. A failed read leaves the display as it was.
            res = dc.readBytes(libnodave.daveInputs, 0, 0, 1, buffer);
            if (res != 0)
                return;
            // Bit i-1 of this byte drives the button Input i. For 5 (binary 101), Input 1 and
            // Input 3 turn SkyBlue and the rest turn Red.
            Int32 input = buffer[0];
            Label1.Text = input.ToString();
            short i = 1;
            do
            {
                checked
                {

                    long nilai = input & (long)Math.Round(Math.Pow(2, (i - 1)));
                    if ((nilai == 0))
                    {
                        getButton(i.ToString()).BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        getButton(i.ToString()).BackColor = System.Drawing.Color.SkyBlue;
                    }
                    i++;
                }

            }
            while (!(i > 8));

            // Reads output byte 0 into the same buffer. A failure here still leaves the input
            // display just painted.
            res = dc.readBytes(libnodave.daveOutputs, 0, 0, 1, buffer);
            if (res != 0)
                return;
            Label3.Text = buffer[0].ToString();
        }

        private void Button11_Click(object sender, EventArgs e)
        {
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            if (!(connected))
                return;
            // Reads four bytes from data block 17, starting at the byte offset typed in txStart.
            byte[] buffer = new byte[4];
            // Text that is no number reads nothing.
            int start;
            if (!int.TryParse(txStart.Text, out start))
                return;
            // A failed read, such as one of an address the data block lacks, clears the value.
            res = dc.readBytes(libnodave.daveDB, 17, start, 4, buffer);
            if (res != 0)
            {
                txValue.Text = "";
                return;
            }
            // Shows the four bytes in decimal joined by #, so bytes 10, 0, 255, 1 show as
            // 10#0#255#1.
            txValue.Text = buffer[0] + "#" + buffer[1] + "#" + buffer[2] + "#" + buffer[3];
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            ConnectPLC();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components holds Timer1, so disposing it also ends the polling ticks.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Label1 = new System.Windows.Forms.Label();
            this.txIPAddress = new System.Windows.Forms.TextBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.txStart = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.txValue = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Button2 = new System.Windows.Forms.Button();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.Button3 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.Button6 = new System.Windows.Forms.Button();
            this.Button7 = new System.Windows.Forms.Button();
            this.Button8 = new System.Windows.Forms.Button();
            this.Button9 = new System.Windows.Forms.Button();
            this.Button10 = new System.Windows.Forms.Button();
            this.Button12 = new System.Windows.Forms.Button();
            this.Button13 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(27, 15);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(58, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "IP Address";
            // 
            // txIPAddress
            // 
            this.txIPAddress.Location = new System.Drawing.Point(91, 12);
            this.txIPAddress.Name = "txIPAddress";
            this.txIPAddress.Size = new System.Drawing.Size(188, 20);
            this.txIPAddress.TabIndex = 1;
            this.txIPAddress.Text = "10.234.187.50";
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(306, 10);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(75, 23);
            this.Button1.TabIndex = 2;
            this.Button1.Text = "Connect";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // txStart
            // 
            this.txStart.Location = new System.Drawing.Point(91, 54);
            this.txStart.Name = "txStart";
            this.txStart.Size = new System.Drawing.Size(80, 20);
            this.txStart.TabIndex = 4;
            this.txStart.Text = "200";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(27, 57);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(39, 13);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "Alamat";
            // 
            // txValue
            // 
            this.txValue.Location = new System.Drawing.Point(91, 80);
            this.txValue.Name = "txValue";
            this.txValue.Size = new System.Drawing.Size(80, 20);
            this.txValue.TabIndex = 6;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(27, 83);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(34, 13);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "Value";
            // 
            // Button2
            // 
            this.Button2.Location = new System.Drawing.Point(194, 52);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(75, 23);
            this.Button2.TabIndex = 7;
            this.Button2.Text = "Read";
            this.Button2.UseVisualStyleBackColor = true;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // Timer1
            // 
            this.Timer1.Enabled = true;
            this.Timer1.Interval = 500;
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // Button3
            // 
            this.Button3.Location = new System.Drawing.Point(27, 120);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(75, 23);
            this.Button3.TabIndex = 8;
            this.Button3.Text = "Input 1";
            this.Button3.UseVisualStyleBackColor = true;
            // 
            // Button4
            // 
            this.Button4.Location = new System.Drawing.Point(129, 120);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(75, 23);
            this.Button4.TabIndex = 9;
            this.Button4.Text = "Input 2";
            this.Button4.UseVisualStyleBackColor = true;
            // 
            // Button5
            // 
            this.Button5.Location = new System.Drawing.Point(231, 120);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(75, 23);
            this.Button5.TabIndex = 10;
            this.Button5.Text = "Input 3";
            this.Button5.UseVisualStyleBackColor = true;
            // 
            // Button6
            // 
            this.Button6.Location = new System.Drawing.Point(333, 120);
            this.Button6.Name = "Button6";
            this.Button6.Size = new System.Drawing.Size(75, 23);
            this.Button6.TabIndex = 11;
            this.Button6.Text = "Input 4";
            this.Button6.UseVisualStyleBackColor = true;
            // 
            // Button7
            // 
            this.Button7.Location = new System.Drawing.Point(27, 152);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(75, 23);
            this.Button7.TabIndex = 12;
            this.Button7.Text = "Input 5";
            this.Button7.UseVisualStyleBackColor = true;
            // 
            // Button8
            // 
            this.Button8.Location = new System.Drawing.Point(129, 152);
            this.Button8.Name = "Button8";
            this.Button8.Size = new System.Drawing.Size(75, 23);
            this.Button8.TabIndex = 13;
            this.Button8.Text = "Input 6";
            this.Button8.UseVisualStyleBackColor = true;
            // 
            // Button9
            // 
            this.Button9.Location = new System.Drawing.Point(231, 152);
            this.Button9.Name = "Button9";
            this.Button9.Size = new System.Drawing.Size(75, 23);
            this.Button9.TabIndex = 14;
            this.Button9.Text = "Input 7";
            this.Button9.UseVisualStyleBackColor = true;
            // 
            // Button10
            // 
            this.Button10.Location = new System.Drawing.Point(333, 152);
            this.Button10.Name = "Button10";
            this.Button10.Size = new System.Drawing.Size(75, 23);
            this.Button10.TabIndex = 15;
            this.Button10.Text = "Input 8";
            this.Button10.UseVisualStyleBackColor = true;
            // 
            // Button12
            // 
            this.Button12.Location = new System.Drawing.Point(306, 52);
            this.Button12.Name = "Button12";
            this.Button12.Size = new System.Drawing.Size(75, 23);
            this.Button12.TabIndex = 16;
            this.Button12.Text = "Output";
            this.Button12.UseVisualStyleBackColor = true;
            this.Button12.Click += new System.EventHandler(this.Button12_Click);
            // 
            // Button13
            // 
            this.Button13.Location = new System.Drawing.Point(306, 80);
            this.Button13.Name = "Button13";
            this.Button13.Size = new System.Drawing.Size(75, 23);
            this.Button13.TabIndex = 17;
            this.Button13.Text = "Test";
            this.Button13.UseVisualStyleBackColor = true;
            this.Button13.Click += new System.EventHandler(this.Button13_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 234);
            this.Controls.Add(this.Button13);
            this.Controls.Add(this.Button12);
            this.Controls.Add(this.Button10);
            this.Controls.Add(this.Button9);
            this.Controls.Add(this.Button8);
            this.Controls.Add(this.Button7);
            this.Controls.Add(this.Button6);
            this.Controls.Add(this.Button5);
            this.Controls.Add(this.Button4);
            this.Controls.Add(this.Button3);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.txValue);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.txStart);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.txIPAddress);
            this.Controls.Add(this.Label1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.Text = "v 1.1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
