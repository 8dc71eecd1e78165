/*
 * Shows an on-screen remote: four numbered buttons and a settings button drawn over a remote
 * image. All five buttons share one click handler, which finds the clicked button and raises the
 * matching public event with the control itself as sender. The settings button can be hidden
 * through ButtonSettingsVisible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Properties;

namespace RE434Manager.UI.Components
{
    /// <summary>
    /// On-screen remote: four buttons and an optional settings button.
    /// </summary>
    public class VirtualRemote : UserControl
    {
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button buttonSettings;

        // Kept apart from buttonSettings.Visible, which reads false while the control is hidden.
        private bool buttonSettingsVisible = true;

        public VirtualRemote()
        {
            InitializeComponent();
        }

        public event EventHandler Button1Pressed;
        public event EventHandler Button2Pressed;
        public event EventHandler Button3Pressed;
        public event EventHandler Button4Pressed;
        public event EventHandler ButtonSettingsPressed;

        public bool ButtonSettingsVisible
        {
            get { return buttonSettingsVisible; }
            set
            {
                buttonSettingsVisible = value;
                buttonSettings.Visible = value;
            }
        }

        /// <summary>
        /// Compares the sender with each button, so buttons added later need a branch here or they
        /// raise nothing.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // The event is copied to a local before the null check, so the delegate that was
            // tested is the one that gets called.
            EventHandler handler = null;
            if (sender == button1)
                handler = Button1Pressed;
            else if (sender == button2)
                handler = Button2Pressed;
            else if (sender == button3)
                handler = Button3Pressed;
            else if (sender == button4)
                handler = Button4Pressed;
            else if (sender == buttonSettings)
                handler = ButtonSettingsPressed;

            // A button with no subscribers leaves handler null, so the click is ignored.
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            button4 = new Button();
            buttonSettings = new Button();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Image = Resources.przycisk1;
            button1.Location = new Point(12, 20);
            button1.Name = "button1";
            button1.Size = new Size(30, 30);
            button1.TabIndex = 0;
            button1.Text = "1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button_Click);
            // 
            // button2
            // 
            button2.Image = Resources.przycisk2;
            button2.Location = new Point(45, 20);
            button2.Name = "button2";
            button2.Size = new Size(30, 30);
            button2.TabIndex = 1;
            button2.Text = "2";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button_Click);
            // 
            // button3
            // 
            button3.Image = Resources.przycisk3;
            button3.Location = new Point(12, 55);
            button3.Name = "button3";
            button3.Size = new Size(30, 30);
            button3.TabIndex = 2;
            button3.Text = "3";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(button_Click);
            // 
            // button4
            // 
            button4.Image = Resources.przycisk4;
            button4.Location = new Point(45, 55);
            button4.Name = "button4";
            button4.Size = new Size(30, 30);
            button4.TabIndex = 3;
            button4.Text = "4";
            button4.UseVisualStyleBackColor = true;
            button4.Click += new EventHandler(button_Click);
            // 
            // buttonSettings
            // 
            buttonSettings.Location = new Point(7, 100);
            buttonSettings.Name = "buttonSettings";
            buttonSettings.Size = new Size(73, 23);
            buttonSettings.TabIndex = 4;
            buttonSettings.Text = "Ustawienia";
            buttonSettings.UseVisualStyleBackColor = true;
            buttonSettings.Click += new EventHandler(button_Click);
            // 
            // VirtualRemote
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = Resources.pilot;
            BackgroundImageLayout = ImageLayout.Center;
            Controls.Add(buttonSettings);
            Controls.Add(button4);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(button1);
            Name = "VirtualRemote";
            Size = new Size(87, 133);
            ResumeLayout(false);
        }
    }
}
