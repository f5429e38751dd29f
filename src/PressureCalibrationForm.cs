/*
 * Runs a three-step pressure calibration dialog that turns button presses into text commands and
 * hands each one to another form through a callback. The constructor builds the controls and
 * leaves only the first Calibrate button usable. Each step's click sends its command, disables its
 * own controls and enables the next step's text box. Each text box's TextChanged handler enables
 * that step's Calibrate button only while the text parses as a number, so the steps run in order
 * 1, 2, 3 and each runs once per form instance. OK and Cancel only close the dialog, with a
 * matching DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace MelriTec
{
    /// <summary>
    /// Hands a whole command string from the calibration form to the main form.
    /// </summary>
    public delegate void InterFormCommunicationDelegate(string command);

    //----------------------------------------------------------------------
    public class PressureCalibrationForm : Form
    {
        //data members
        private IContainer components;
        private Label PressureCalibrationFormTitleLabel;
        private GroupBox PressureCalibrationStep1GroupBox;
        private GroupBox PressureCalibrationStep2GroupBox;
        private GroupBox PressureCalibrationStep3GroupBox;
        /// <summary>
        /// The step buttons and step text boxes are the only controls whose state changes after
        /// construction; their Enabled flags act as the state that keeps the steps in sequence.
        /// </summary>
        private Button PressureCalibrationStep1Button;
        private Label PressureCalibrationStep1Instructions;
        private Button PressureCalibrationStep2Button;
        private Label PressureCalibrationStep2Instructions;
        private Button PressureCalibrationStep3Button;
        private Label PressureCalibrationStep3Label;
        private Button PressureCalibrationOKButton;
        private Button PressureCalibrationCancelButton;
        private TextBox PressureCalibrationStep2TextBox;
        private TextBox PressureCalibrationStep3TextBox;
        private Label PSILabel1;
        private Label PSILabel2;
        /// <summary>
        /// Receives every command this form produces, each a complete line ending in carriage
        /// return and line feed. The owner must assign it before any Calibrate button is clicked,
        /// because the click handlers invoke it directly and invoking a null delegate throws
        /// NullReferenceException.
        /// </summary>
        public InterFormCommunicationDelegate InterFormCommunicationCallback;

        //----------------------------------------------------------------------
        protected override void Dispose (Boolean Disposing)
        {
            // Disposing is true when reached through Dispose() and false when reached from the
            // finalizer; only the first case releases the managed container, and the null check
            // covers a form whose container was never created.
            if (Disposing && components != null)
                components.Dispose();

            // The base call must run in both cases so the window handle and the child controls are
            // released.
            base.Dispose(Disposing);
        }

        //----------------------------------------------------------------------
        private void InitializeComponent ()
        {
            // The resource manager reads this form's embedded resources; further down it is used
            // only to load the window icon.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressureCalibrationForm));
            this.PressureCalibrationFormTitleLabel = new System.Windows.Forms.Label();
            this.PressureCalibrationStep1GroupBox = new System.Windows.Forms.GroupBox();
            this.PressureCalibrationStep1Button = new System.Windows.Forms.Button();
            this.PressureCalibrationStep1Instructions = new System.Windows.Forms.Label();
            this.PressureCalibrationStep2GroupBox = new System.Windows.Forms.GroupBox();
            this.PSILabel1 = new System.Windows.Forms.Label();
            this.PressureCalibrationStep2TextBox = new System.Windows.Forms.TextBox();
            this.PressureCalibrationStep2Button = new System.Windows.Forms.Button();
            this.PressureCalibrationStep2Instructions = new System.Windows.Forms.Label();
            this.PressureCalibrationStep3GroupBox = new System.Windows.Forms.GroupBox();
            this.PSILabel2 = new System.Windows.Forms.Label();
            this.PressureCalibrationStep3TextBox = new System.Windows.Forms.TextBox();
            this.PressureCalibrationStep3Button = new System.Windows.Forms.Button();
            this.PressureCalibrationStep3Label = new System.Windows.Forms.Label();
            this.PressureCalibrationOKButton = new System.Windows.Forms.Button();
            this.PressureCalibrationCancelButton = new System.Windows.Forms.Button();
            // Layout is suspended on the three group boxes and on the form while many properties
            // are set, so positions are not recomputed after every change; the matching
            // ResumeLayout and PerformLayout calls at the end apply the layout once.
            this.PressureCalibrationStep1GroupBox.SuspendLayout();
            this.PressureCalibrationStep2GroupBox.SuspendLayout();
            this.PressureCalibrationStep3GroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // PressureCalibrationFormTitleLabel
            // 
            this.PressureCalibrationFormTitleLabel.AutoSize = true;
            this.PressureCalibrationFormTitleLabel.BackColor = System.Drawing.SystemColors.Control;
            this.PressureCalibrationFormTitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PressureCalibrationFormTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PressureCalibrationFormTitleLabel.Location = new System.Drawing.Point(314, 9);
            this.PressureCalibrationFormTitleLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.PressureCalibrationFormTitleLabel.Name = "PressureCalibrationFormTitleLabel";
            this.PressureCalibrationFormTitleLabel.Size = new System.Drawing.Size(209, 27);
            this.PressureCalibrationFormTitleLabel.TabIndex = 0;
            this.PressureCalibrationFormTitleLabel.Text = "Pressure Calibration";
            // 
            // PressureCalibrationStep1GroupBox
            // 
            this.PressureCalibrationStep1GroupBox.Controls.Add(this.PressureCalibrationStep1Button);
            this.PressureCalibrationStep1GroupBox.Controls.Add(this.PressureCalibrationStep1Instructions);
            this.PressureCalibrationStep1GroupBox.Location = new System.Drawing.Point(4, 63);
            this.PressureCalibrationStep1GroupBox.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep1GroupBox.Name = "PressureCalibrationStep1GroupBox";
            this.PressureCalibrationStep1GroupBox.Padding = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep1GroupBox.Size = new System.Drawing.Size(741, 142);
            this.PressureCalibrationStep1GroupBox.TabIndex = 1;
            this.PressureCalibrationStep1GroupBox.TabStop = false;
            // TabStop false keeps the group box itself out of the Tab order, so Tab moves between
            // the buttons and text boxes inside it.
            this.PressureCalibrationStep1GroupBox.Text = "Step 1:";
            // 
            // PressureCalibrationStep1Button
            // 
            this.PressureCalibrationStep1Button.Location = new System.Drawing.Point(329, 86);
            this.PressureCalibrationStep1Button.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep1Button.Name = "PressureCalibrationStep1Button";
            this.PressureCalibrationStep1Button.Size = new System.Drawing.Size(190, 44);
            this.PressureCalibrationStep1Button.TabIndex = 1;
            this.PressureCalibrationStep1Button.Text = "Calibrate";
            this.PressureCalibrationStep1Button.UseVisualStyleBackColor = true;
            // Buttons are created enabled, so the step 2 and step 3 buttons wired like this one
            // are usable until the constructor disables them after InitializeComponent returns.
            this.PressureCalibrationStep1Button.Click += new System.EventHandler(this.PressureCalibrationStep1Button_Click);
            // 
            // PressureCalibrationStep1Instructions
            // 
            this.PressureCalibrationStep1Instructions.AutoSize = true;
            this.PressureCalibrationStep1Instructions.Location = new System.Drawing.Point(14, 38);
            this.PressureCalibrationStep1Instructions.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.PressureCalibrationStep1Instructions.Name = "PressureCalibrationStep1Instructions";
            this.PressureCalibrationStep1Instructions.Size = new System.Drawing.Size(505, 25);
            this.PressureCalibrationStep1Instructions.TabIndex = 0;
            this.PressureCalibrationStep1Instructions.Text = "Apply zero pressure to sensors and press calibrate.";
            // 
            // PressureCalibrationStep2GroupBox
            // 
            this.PressureCalibrationStep2GroupBox.Controls.Add(this.PSILabel1);
            this.PressureCalibrationStep2GroupBox.Controls.Add(this.PressureCalibrationStep2TextBox);
            this.PressureCalibrationStep2GroupBox.Controls.Add(this.PressureCalibrationStep2Button);
            this.PressureCalibrationStep2GroupBox.Controls.Add(this.PressureCalibrationStep2Instructions);
            this.PressureCalibrationStep2GroupBox.Location = new System.Drawing.Point(4, 217);
            this.PressureCalibrationStep2GroupBox.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep2GroupBox.Name = "PressureCalibrationStep2GroupBox";
            this.PressureCalibrationStep2GroupBox.Padding = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep2GroupBox.Size = new System.Drawing.Size(741, 142);
            this.PressureCalibrationStep2GroupBox.TabIndex = 2;
            this.PressureCalibrationStep2GroupBox.TabStop = false;
            this.PressureCalibrationStep2GroupBox.Text = "Step 2:";
            // 
            // PSILabel1
            // 
            this.PSILabel1.AutoSize = true;
            this.PSILabel1.Location = new System.Drawing.Point(238, 92);
            this.PSILabel1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.PSILabel1.Name = "PSILabel1";
            this.PSILabel1.Size = new System.Drawing.Size(45, 25);
            this.PSILabel1.TabIndex = 4;
            // The PSI captions are static text beside the boxes; the command carries only the bare
            // number, with no unit.
            this.PSILabel1.Text = "PSI";
            // 
            // PressureCalibrationStep2TextBox
            // 
            this.PressureCalibrationStep2TextBox.Location = new System.Drawing.Point(26, 83);
            this.PressureCalibrationStep2TextBox.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep2TextBox.Name = "PressureCalibrationStep2TextBox";
            this.PressureCalibrationStep2TextBox.Size = new System.Drawing.Size(196, 31);
            this.PressureCalibrationStep2TextBox.TabIndex = 3;
            // TextChanged fires on every keystroke, paste or other text change, so the step 2
            // button tracks whether the box currently parses, rather than being checked only at
            // click time.
            this.PressureCalibrationStep2TextBox.TextChanged += new System.EventHandler(this.PressureCalibrationStep2TextBox_TextChanged);
            // 
            // PressureCalibrationStep2Button
            // 
            this.PressureCalibrationStep2Button.Location = new System.Drawing.Point(329, 86);
            this.PressureCalibrationStep2Button.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep2Button.Name = "PressureCalibrationStep2Button";
            this.PressureCalibrationStep2Button.Size = new System.Drawing.Size(190, 44);
            this.PressureCalibrationStep2Button.TabIndex = 2;
            this.PressureCalibrationStep2Button.Text = "Calibrate";
            this.PressureCalibrationStep2Button.UseVisualStyleBackColor = true;
            this.PressureCalibrationStep2Button.Click += new System.EventHandler(this.PressureCalibrationStep2Button_Click);
            // 
            // PressureCalibrationStep2Instructions
            // 
            this.PressureCalibrationStep2Instructions.AutoSize = true;
            this.PressureCalibrationStep2Instructions.Location = new System.Drawing.Point(12, 31);
            this.PressureCalibrationStep2Instructions.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.PressureCalibrationStep2Instructions.Name = "PressureCalibrationStep2Instructions";
            this.PressureCalibrationStep2Instructions.Size = new System.Drawing.Size(721, 25);
            this.PressureCalibrationStep2Instructions.TabIndex = 2;
            this.PressureCalibrationStep2Instructions.Text = "Apply known pressure to sensor1, enter value in box, then press calibrate.";
            // 
            // PressureCalibrationStep3GroupBox
            // 
            this.PressureCalibrationStep3GroupBox.Controls.Add(this.PSILabel2);
            this.PressureCalibrationStep3GroupBox.Controls.Add(this.PressureCalibrationStep3TextBox);
            this.PressureCalibrationStep3GroupBox.Controls.Add(this.PressureCalibrationStep3Button);
            this.PressureCalibrationStep3GroupBox.Controls.Add(this.PressureCalibrationStep3Label);
            this.PressureCalibrationStep3GroupBox.Location = new System.Drawing.Point(4, 369);
            this.PressureCalibrationStep3GroupBox.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep3GroupBox.Name = "PressureCalibrationStep3GroupBox";
            this.PressureCalibrationStep3GroupBox.Padding = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep3GroupBox.Size = new System.Drawing.Size(741, 142);
            this.PressureCalibrationStep3GroupBox.TabIndex = 2;
            this.PressureCalibrationStep3GroupBox.TabStop = false;
            this.PressureCalibrationStep3GroupBox.Text = "Step 3:";
            // 
            // PSILabel2
            // 
            this.PSILabel2.AutoSize = true;
            this.PSILabel2.Location = new System.Drawing.Point(238, 96);
            this.PSILabel2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.PSILabel2.Name = "PSILabel2";
            this.PSILabel2.Size = new System.Drawing.Size(45, 25);
            this.PSILabel2.TabIndex = 5;
            this.PSILabel2.Text = "PSI";
            // 
            // PressureCalibrationStep3TextBox
            // 
            this.PressureCalibrationStep3TextBox.Location = new System.Drawing.Point(26, 90);
            this.PressureCalibrationStep3TextBox.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep3TextBox.Name = "PressureCalibrationStep3TextBox";
            this.PressureCalibrationStep3TextBox.Size = new System.Drawing.Size(196, 31);
            this.PressureCalibrationStep3TextBox.TabIndex = 4;
            this.PressureCalibrationStep3TextBox.TextChanged += new System.EventHandler(this.PressureCalibrationStep3TextBox_TextChanged);
            // 
            // PressureCalibrationStep3Button
            // 
            this.PressureCalibrationStep3Button.Location = new System.Drawing.Point(329, 86);
            this.PressureCalibrationStep3Button.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationStep3Button.Name = "PressureCalibrationStep3Button";
            this.PressureCalibrationStep3Button.Size = new System.Drawing.Size(190, 44);
            this.PressureCalibrationStep3Button.TabIndex = 3;
            this.PressureCalibrationStep3Button.Text = "Calibrate";
            this.PressureCalibrationStep3Button.UseVisualStyleBackColor = true;
            this.PressureCalibrationStep3Button.Click += new System.EventHandler(this.PressureCalibrationStep3Button_Click);
            // 
            // PressureCalibrationStep3Label
            // 
            this.PressureCalibrationStep3Label.AutoSize = true;
            this.PressureCalibrationStep3Label.Location = new System.Drawing.Point(20, 31);
            this.PressureCalibrationStep3Label.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.PressureCalibrationStep3Label.Name = "PressureCalibrationStep3Label";
            this.PressureCalibrationStep3Label.Size = new System.Drawing.Size(721, 25);
            this.PressureCalibrationStep3Label.TabIndex = 3;
            this.PressureCalibrationStep3Label.Text = "Apply known pressure to sensor2, enter value in box, then press calibrate.";
            // 
            // PressureCalibrationOKButton
            // 
            this.PressureCalibrationOKButton.Location = new System.Drawing.Point(553, 546);
            this.PressureCalibrationOKButton.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationOKButton.Name = "PressureCalibrationOKButton";
            this.PressureCalibrationOKButton.Size = new System.Drawing.Size(150, 44);
            this.PressureCalibrationOKButton.TabIndex = 3;
            this.PressureCalibrationOKButton.Text = "OK";
            this.PressureCalibrationOKButton.UseVisualStyleBackColor = true;
            this.PressureCalibrationOKButton.Click += new System.EventHandler(this.PressureCalibrationOKButton_Click);
            // 
            // PressureCalibrationCancelButton
            // 
            this.PressureCalibrationCancelButton.Location = new System.Drawing.Point(22, 546);
            this.PressureCalibrationCancelButton.Margin = new System.Windows.Forms.Padding(6);
            this.PressureCalibrationCancelButton.Name = "PressureCalibrationCancelButton";
            this.PressureCalibrationCancelButton.Size = new System.Drawing.Size(150, 44);
            this.PressureCalibrationCancelButton.TabIndex = 4;
            this.PressureCalibrationCancelButton.Text = "Cancel";
            this.PressureCalibrationCancelButton.UseVisualStyleBackColor = true;
            this.PressureCalibrationCancelButton.Click += new System.EventHandler(this.PressureCalibrationCancelButton_Click);
            // 
            // PressureCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 613);
            this.Controls.Add(this.PressureCalibrationCancelButton);
            this.Controls.Add(this.PressureCalibrationOKButton);
            this.Controls.Add(this.PressureCalibrationStep3GroupBox);
            this.Controls.Add(this.PressureCalibrationStep2GroupBox);
            this.Controls.Add(this.PressureCalibrationStep1GroupBox);
            this.Controls.Add(this.PressureCalibrationFormTitleLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            // Equal maximum and minimum sizes pin the outer window at 763 by 647, so the user
            // cannot resize it and the fixed control coordinates above stay valid.
            this.MaximumSize = new System.Drawing.Size(763, 647);
            this.MinimumSize = new System.Drawing.Size(763, 647);
            this.Name = "PressureCalibrationForm";
            this.Text = "PressureCalibrationForm";
            // ResumeLayout(false) lifts the suspension without an immediate layout pass, and the
            // following PerformLayout lays out that group box once; the form itself is resumed
            // last, after its children.
            this.PressureCalibrationStep1GroupBox.ResumeLayout(false);
            this.PressureCalibrationStep1GroupBox.PerformLayout();
            this.PressureCalibrationStep2GroupBox.ResumeLayout(false);
            this.PressureCalibrationStep2GroupBox.PerformLayout();
            this.PressureCalibrationStep3GroupBox.ResumeLayout(false);
            this.PressureCalibrationStep3GroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //----------------------------------------------------------------------
        public PressureCalibrationForm ()
        {
            // InitializeComponent must run first, because every statement after it touches
            // controls that it creates; before it runs, those fields are null.
            InitializeComponent();
            CenterToParent();

            //OK and Cancel buttons
            PressureCalibrationOKButton.DialogResult = DialogResult.OK;
            PressureCalibrationCancelButton.DialogResult = DialogResult.Cancel;

            //disable buttons and textboxes
            PressureCalibrationStep2Button.Enabled = false;
            PressureCalibrationStep3Button.Enabled = false;
            PressureCalibrationStep2TextBox.Enabled = false;
            PressureCalibrationStep3TextBox.Enabled = false;
        }

        //----------------------------------------------------------------------
        private void PressureCalibrationCancelButton_Click (object sender, EventArgs e)
        {
            // Cancelling sends no command, and commands already passed through the callback by
            // earlier steps are not withdrawn by anything in this form.
            Close();
        }

        //----------------------------------------------------------------------
        private void PressureCalibrationOKButton_Click (object sender, EventArgs e)
        {
            // This handler sends nothing either: each step's command went out when its Calibrate
            // button was clicked, so OK only closes the form.
            Close();
        }

        //----------------------------------------------------------------------
        private void PressureCalibrationStep1Button_Click (object sender, EventArgs e)
        {
            // Step 1 sends the fixed command "PO\r\n" with no value; the on-screen instructions
            // pair this step with zero pressure applied to the sensors.
            InterFormCommunicationCallback("PO\r\n");
            // Disabling this button makes step 1 one-shot. Enabling the step 2 box does not enable
            // its button, which waits until the box holds a parsable number.
            PressureCalibrationStep1Button.Enabled = false;
            PressureCalibrationStep2TextBox.Enabled = true;
        }

        //----------------------------------------------------------------------
        private void PressureCalibrationStep2Button_Click (object sender, EventArgs e)
        {
            String Command = String.Format(CultureInfo.InvariantCulture, "PS1={0}\r\n", Convert.ToDouble(PressureCalibrationStep2TextBox.Text));
            InterFormCommunicationCallback(Command);
            // The step 2 button and box are disabled so the value that was sent can't be edited
            // and sent again, and the step 3 box opens in the same step.
            PressureCalibrationStep2Button.Enabled = false;
            PressureCalibrationStep3TextBox.Enabled = true;
            PressureCalibrationStep2TextBox.Enabled = false;
        }

        //----------------------------------------------------------------------
        private void PressureCalibrationStep3Button_Click (object sender, EventArgs e)
        {
            // This builds the second sensor's command from the parsed box value in the same way, so
            // entering 30 sends "PS2=30\r\n".
            String Command = String.Format(CultureInfo.InvariantCulture, "PS2={0}\r\n", Convert.ToDouble(PressureCalibrationStep3TextBox.Text));
            // After step 3 sends, its button and box are disabled and no handler re-enables any
            // step, so the only actions left are OK and Cancel.
            InterFormCommunicationCallback(Command);
            PressureCalibrationStep3Button.Enabled = false;
            PressureCalibrationStep3TextBox.Enabled = false;
        }

        //----------------------------------------------------------------------
        private void PressureCalibrationStep2TextBox_TextChanged (object sender, EventArgs e)
        {
            // The parse is only a test and its result is discarded. Any exception disables the
            // button, for example the FormatException from an empty box or from text such as
            // "abc". Under a period-decimal culture, "12.5" parses and enables the button.
            try
            {
                Double Value = Convert.ToDouble(PressureCalibrationStep2TextBox.Text);
                PressureCalibrationStep2Button.Enabled = true;
            }
            catch
            {
                PressureCalibrationStep2Button.Enabled = false;
            }
        }

        //----------------------------------------------------------------------
        private void PressureCalibrationStep3TextBox_TextChanged (object sender, EventArgs e)
        {
            try
            {
                Double Value = Convert.ToDouble(PressureCalibrationStep3TextBox.Text);
                PressureCalibrationStep3Button.Enabled = true;
            }
            catch
            {
                // Text made only of spaces still throws FormatException, so the button stays
                // disabled until digits are entered.
                PressureCalibrationStep3Button.Enabled = false;
            }
        }
    }
}
