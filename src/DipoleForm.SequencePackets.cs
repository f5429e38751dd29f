/*
 * Handlers for editing packet layouts. Choosing a sequence fills the survey, slide and rotate list
 * boxes from myPacketDefinitions.Packets, and writes each packet index into its button's text,
 * such as "Slide: Packet 8". The add, remove, shift and restore handlers later read that index
 * back out of the text with a digit regex, which tells them which Packets entry to overwrite. Each
 * edit changes the list box first and then replaces Packets[num] with a fresh array copied from
 * the box, so the box and the stored layout stay in step. SelectedPacket decides which box an edit
 * touches, and UpdateByteCount refreshes the count afterwards. The remaining handlers start the
 * low-power command on a background worker and enable or disable the startup-delay and downlink
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Windows.Forms;


namespace MelriTec
{
    public partial class DipoleForm : Form
    {
        /// <summary>
        /// Rebuilds all three packet boxes for the chosen sequence. The text given to each button
        /// here is the only link between a box and its Packets entry, because every edit handler
        /// below parses the first run of digits out of that text.
        /// </summary>
        private void SequenceSelectorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // SelectedIndex is -1 when nothing is selected. In that case the boxes keep their
            // contents and only the byte count at the end runs.
            if (SequenceSelectorComboBox.SelectedIndex >= 0)
            {
                // AddRange appends, so the boxes are emptied first. Without this the previous
                // sequence's fields would stay ahead of the new ones.
                this.SurveyPacketBox.Items.Clear();
                this.SlidePacketBox.Items.Clear();
                this.RotatePacketBox.Items.Clear();

                // Slide and rotate start hidden, and each case shows only the pair it fills.
                // Sequences built from one packet therefore show the survey controls alone.
                this.SlideButton.Visible = false;
                this.SlidePacketBox.Visible = false;
                this.RotateButton.Visible = false;
                this.RotatePacketBox.Visible = false;

               
                // The selector's item order must match these case numbers. For example, index 3
                // always loads packets 5, 9 and 10, whatever the selector's text says.
                switch (SequenceSelectorComboBox.SelectedIndex)
                {
                    case (0):  //Free Sequence
                        this.SurveyButton.Text = "Survey: Packet 0";
                        this.SlideButton.Text = "Slide: Packet 8";

                        // The boxes load from myPacketDefinitions, so an earlier edit to packet 0
                        // or 8 reappears here rather than the default layout.
                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[0]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[8]);

                        // RotateButton stays hidden in two-packet sequences, and its text from any
                        // earlier selection is left unchanged.
                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        break;

                    case (1):  //Single Sequence
                        this.SurveyButton.Text = "Survey: Packet 4";
                        this.SlideButton.Text = "Slide: Packet 8";

                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[4]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[8]);

                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        break;

                    case (2):  //Slide And Rotate Sequence
                        this.SurveyButton.Text = "Survey: Packet 1";
                        this.SlideButton.Text = "Slide: Packet 9";
                        // Three-packet sequences set all three button texts, so rotate edits go to
                        // Packets[10] here.
                        this.RotateButton.Text = "Rotate: Packet 10";

                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[1]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[9]);
                        this.RotatePacketBox.Items.AddRange(myPacketDefinitions.Packets[10]);

                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        this.RotateButton.Visible = true;
                        this.RotatePacketBox.Visible = true;
                        break;

                    case (3):  //Single Slide And Rotate Sequence
                        this.SurveyButton.Text = "Survey: Packet 5";
                        this.SlideButton.Text = "Slide: Packet 9";
                        this.RotateButton.Text = "Rotate: Packet 10";

                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[5]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[9]);
                        this.RotatePacketBox.Items.AddRange(myPacketDefinitions.Packets[10]);

                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        this.RotateButton.Visible = true;
                        this.RotatePacketBox.Visible = true;
                        break;

                    case (4):  //Free PC Only or Pulser Free
                        // Indices 4 to 7 each have two layouts. Pulser and RotaryPulser modes get
                        // one set of packets, and every other Mode gets another, decided at the
                        // moment the selection changes.
                        if ((this.Mode == ComMode.Pulser) || (this.Mode == ComMode.RotaryPulser))//pulser mode
                        {
                            this.SurveyButton.Text = "Survey: Packet 0";
                            this.SlideButton.Text = "Slide: Packet 8";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[0]);
                            this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[8]);

                            this.SlideButton.Visible = true;
                            this.SlidePacketBox.Visible = true;
                        }
                        else
                        {
                            // Outside the pulser modes, index 4 loads the survey packet alone, and
                            // the slide controls stay hidden from the reset above.
                            this.SurveyButton.Text = "Survey: Packet 0";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[0]);

                        }
                        break;




                    case (5):  //Single PC Only or Pulser Single
                        if ((this.Mode == ComMode.Pulser) || (this.Mode == ComMode.RotaryPulser))//pulser mode
                        {
                            this.SurveyButton.Text = "Survey: Packet 4";
                            this.SlideButton.Text = "Slide: Packet 8";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[4]);
                            this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[8]);

                            this.SlideButton.Visible = true;
                            this.SlidePacketBox.Visible = true;
                        }
                        else
                        {
                            // The non-pulser branch of index 5 loads packet 1, while its pulser
                            // branch uses packet 4 plus slide packet 8.
                            this.SurveyButton.Text = "Survey: Packet 1";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[1]);

                        }
                        break;




                    case (6):  //Free PC / EM or Pulser Free Northstar
                        if ((this.Mode == ComMode.Pulser) || (this.Mode == ComMode.RotaryPulser))//pulser mode
                        {
                            // In pulser modes, index 6 pairs survey packet 1 with slide packet 9.
                            this.SurveyButton.Text = "Survey: Packet 1";
                            this.SlideButton.Text = "Slide: Packet 9";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[1]);
                            this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[9]);

                            this.SlideButton.Visible = true;
                            this.SlidePacketBox.Visible = true;
                        }
                        else
                        {
                            // Outside the pulser modes, indices 6 and 7 pair survey packet 0 or 4
                            // with slide packet 12.
                            this.SurveyButton.Text = "Survey: Packet 0";
                            this.SlideButton.Text = "Slide: Packet 12";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[0]);
                            this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[12]);

                            this.SlideButton.Visible = true;
                            this.SlidePacketBox.Visible = true;
                        }


                        break;

                    case (7):  //Single PC / EM or Pulser Single Northstar
                        if ((this.Mode == ComMode.Pulser) || (this.Mode == ComMode.RotaryPulser))//pulser mode
                        {
                            // In pulser modes, index 7 pairs survey packet 5 with slide packet 9,
                            // matching index 6 except for the survey packet.
                            this.SurveyButton.Text = "Survey: Packet 5";
                            this.SlideButton.Text = "Slide: Packet 9";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[5]);
                            this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[9]);

                            this.SlideButton.Visible = true;
                            this.SlidePacketBox.Visible = true;
                        }
                        else
                        {
                            this.SurveyButton.Text = "Survey: Packet 4";
                            this.SlideButton.Text = "Slide: Packet 12";

                            this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[4]);
                            this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[12]);

                            this.SlideButton.Visible = true;
                            this.SlidePacketBox.Visible = true;
                        }
                        break;

                    case (8):  //Slide And Rotate Sequence with Gamma / Northstar
                        // Indices 8 and 9 use slide packet 13 and rotate packet 11, instead of the
                        // 9 and 10 used by indices 2 and 3.
                        this.SurveyButton.Text = "Survey: Packet 1";
                        this.SlideButton.Text = "Slide: Packet 13";
                        this.RotateButton.Text = "Rotate: Packet 11";

                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[1]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[13]);
                        this.RotatePacketBox.Items.AddRange(myPacketDefinitions.Packets[11]);

                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        this.RotateButton.Visible = true;
                        this.RotatePacketBox.Visible = true;
                        break;

                    case (9):  //Single Slide And Rotate Sequence with Gamma / Northstar
                        this.SurveyButton.Text = "Survey: Packet 5";
                        this.SlideButton.Text = "Slide: Packet 13";
                        this.RotateButton.Text = "Rotate: Packet 11";

                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[5]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[13]);
                        this.RotatePacketBox.Items.AddRange(myPacketDefinitions.Packets[11]);

                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        this.RotateButton.Visible = true;
                        this.RotatePacketBox.Visible = true;
                        break;

                    // Indices 10 to 13 fill only the survey box. SlideButton and RotateButton keep
                    // whatever text an earlier selection gave them while they are hidden.
                    case (10):  //Free Gamma only sequence
                        this.SurveyButton.Text = "Survey: Packet 8";
                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[8]);

                        break;

                    case (11):  //Free Shock only sequence
                        this.SurveyButton.Text = "Survey: Packet 9";
                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[9]);

                        break;

                    case (12):  //Temperature Vibration Policies Test
                        // Index 12 edits packet 6 through the survey box.
                        this.SurveyButton.Text = "Survey: Packet 6";
                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[6]);

                        break;

                    case (13):  //Free Sequence for Ruggies
                        this.SurveyButton.Text = "Survey: Packet 14";
                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[14]);

                        break;

                    case (14):  //Slide And Rotate Sequence for Ruggies
                        // Index 14 shares slide packet 9 and rotate packet 10 with indices 2 and
                        // 3, so edits to those two carry across all three sequences.
                        this.SurveyButton.Text = "Survey: Packet 7";
                        this.SlideButton.Text = "Slide: Packet 9";
                        this.RotateButton.Text = "Rotate: Packet 10";

                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[7]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[9]);
                        this.RotatePacketBox.Items.AddRange(myPacketDefinitions.Packets[10]);

                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        this.RotateButton.Visible = true;
                        this.RotatePacketBox.Visible = true;
                        break;

                    case (15):  //Downlink
                        // The regex takes the first digit run, so "Begin Downlink: Packet 2"
                        // yields 2. Adding any other number ahead of the packet number in this
                        // text would send edits to the wrong entry.
                        this.SurveyButton.Text = "Begin Downlink: Packet 2";
                        this.SlideButton.Text = "End Downlink: Packet 3";

                        this.SurveyPacketBox.Items.AddRange(myPacketDefinitions.Packets[2]);
                        this.SlidePacketBox.Items.AddRange(myPacketDefinitions.Packets[3]);

                        this.SlideButton.Visible = true;
                        this.SlidePacketBox.Visible = true;
                        break;


                } // end of switch


                // The survey button is left checked after every load, including when the previous
                // sequence had slide or rotate checked.
                this.SurveyButton.Checked = true;
            }

            // This runs even when SelectedIndex is -1. It always targets the survey packet,
            // whichever button was checked before.
            UpdateByteCount(PacketType.SurveyType);
        }

       
        /// <summary>
        /// Inserts each selected AvailableFieldsBox entry into the active box, ahead of its last
        /// two entries, then stores the box into Packets[num]. The limit test at the top counts
        /// only the selected entries. The extra entries that the Toolface and Bin 0 rules below can
        /// add are not counted there.
        /// </summary>
        private void AddFieldButton_Click(object sender, EventArgs e)
        {
            // Example: if UpdateByteCount returned 38, 3 fields were selected and the limit were
            // 40, then 38 + 3 = 41 exceeds it and nothing is added.
            if ((UpdateByteCount(SelectedPacket) + this.AvailableFieldsBox.SelectedItems.Count) > DipolePacketDefinitions.PacketSizeLimit)
            {
                String msgtext;
                // The two messages differ only in singular or plural wording. Both report the same
                // limit and current size.
                if (this.AvailableFieldsBox.SelectedItems.Count == 1)
                    msgtext = String.Format("Cannot add this field. Packet size limit is {0:d} fields. Current packet size is {1:d}", DipolePacketDefinitions.PacketSizeLimit, UpdateByteCount(SelectedPacket));
                else
                    msgtext = String.Format("Cannot add these fields. Packet size limit is {0:d} fields. Current packet size is {1:d}", DipolePacketDefinitions.PacketSizeLimit, UpdateByteCount(SelectedPacket));
                MessageBox.Show(msgtext, "Packet Over Limit");
                // Returning here skips ClearSelected at the end, so the user's selection stays in
                // place to adjust.
                return;
            }

            string val;
            Int32 num;
            switch (this.SelectedPacket)
            {
                case (PacketType.SurveyType):
                    // The packet number comes from the button text set when the sequence was
                    // chosen. Int32.Parse throws if that text holds no digits.
                    val = Regex.Match(this.SurveyButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    // Position i indexes both SelectedItems and SelectedIndices below, so both
                    // walk the selection in the same order.
                    for (int i = 0; i < this.AvailableFieldsBox.SelectedItems.Count; i++)
                    {
                        // A Toolface entry whose text lacks "Aux" first brings in the available
                        // entry at index 73. One such selection therefore adds two entries.
                        if ((this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Toolface") == true) && (this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Aux") == false))
                        {
                            // Inserting at Count - 2 keeps the box's last two entries at the end.
                            // With 10 entries, the new one goes to index 8 and the old 8 and 9
                            // move to 9 and 10.
                            this.SurveyPacketBox.Items.Insert(this.SurveyPacketBox.Items.Count - 2, this.AvailableFieldsBox.Items[73]);
                            // After every insert, Packets[num] is replaced by a new array sized to
                            // the box and filled by CopyTo, so the stored layout never lags the
                            // box.
                            myPacketDefinitions.Packets[num] = new object[this.SurveyPacketBox.Items.Count];
                            this.SurveyPacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);


                        }
                        this.SurveyPacketBox.Items.Insert(this.SurveyPacketBox.Items.Count - 2, this.AvailableFieldsBox.SelectedItems[i]);
                        myPacketDefinitions.Packets[num] = new object[this.SurveyPacketBox.Items.Count];
                        this.SurveyPacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);

                        // The bin offer is made only if the box count plus the number selected is
                        // at most 42. That count already includes the Bin 0 just inserted.
                        if ((this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Bin 0")) && (((this.SurveyPacketBox.Items.Count + this.AvailableFieldsBox.SelectedItems.Count) <= 42)))
                        {
                            if (MessageBox.Show("Add all 8 bins?", "Add all Near Bit Gamma Bins?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Adds the seven entries that follow the selected Bin 0 in the
                                // available list. With Bin 0 at index 50, entries 51 to 57 go in,
                                // each ahead of the last two, so they end up in list order.
                                for (int j = 1; j < 8; j++)
                                {
                                    this.SurveyPacketBox.Items.Insert(this.SurveyPacketBox.Items.Count - 2, this.AvailableFieldsBox.Items[this.AvailableFieldsBox.SelectedIndices[i] + j]);
                                    myPacketDefinitions.Packets[num] = new object[this.SurveyPacketBox.Items.Count];
                                    this.SurveyPacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                                }
                            }
                        }
                    }
                    // The count is refreshed once, after every selected entry and any bins are in.
                    UpdateByteCount(PacketType.SurveyType);
                    break;

                case (PacketType.SlideType):
                    // The slide branch repeats the survey steps against SlidePacketBox, using the
                    // number in SlideButton's text.
                    val = Regex.Match(this.SlideButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    for (int i = 0; i < this.AvailableFieldsBox.SelectedItems.Count; i++)
                    {
                        if ((this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Toolface") == true) && (this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Aux") == false))
                        {
                            this.SlidePacketBox.Items.Insert(this.SlidePacketBox.Items.Count - 2, this.AvailableFieldsBox.Items[73]);
                            myPacketDefinitions.Packets[num] = new object[this.SlidePacketBox.Items.Count];
                            this.SlidePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);


                        }
                        this.SlidePacketBox.Items.Insert(this.SlidePacketBox.Items.Count - 2, this.AvailableFieldsBox.SelectedItems[i]);
                        myPacketDefinitions.Packets[num] = new object[this.SlidePacketBox.Items.Count];
                        this.SlidePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);

                        // The same at-most-42 test applies to the slide box, counted after the Bin
                        // 0 insert.
                        if ((this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Bin 0")) && (((this.SlidePacketBox.Items.Count + this.AvailableFieldsBox.SelectedItems.Count) <= 42)))
                        {
                            if (MessageBox.Show("Add all 8 bins?", "Add all  Near Bit Gamma Bins?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                for (int j = 1; j < 8; j++)
                                {
                                    this.SlidePacketBox.Items.Insert(this.SlidePacketBox.Items.Count - 2, this.AvailableFieldsBox.Items[this.AvailableFieldsBox.SelectedIndices[i] + j]);
                                    myPacketDefinitions.Packets[num] = new object[this.SlidePacketBox.Items.Count];
                                    this.SlidePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                                }
                            }
                        }
                    }
                    UpdateByteCount(PacketType.SlideType);
                    break;

                case (PacketType.RotateType):
                    // The rotate branch repeats the same steps against RotatePacketBox, using the
                    // number in RotateButton's text.
                    val = Regex.Match(this.RotateButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    for (int i = 0; i < this.AvailableFieldsBox.SelectedItems.Count; i++)
                    {
                        if ((this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Toolface") == true) && (this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Aux") == false))
                        {
                            this.RotatePacketBox.Items.Insert(this.RotatePacketBox.Items.Count - 2, this.AvailableFieldsBox.Items[73]);
                            myPacketDefinitions.Packets[num] = new object[this.RotatePacketBox.Items.Count];
                            this.RotatePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);


                        }
                        this.RotatePacketBox.Items.Insert(this.RotatePacketBox.Items.Count - 2, this.AvailableFieldsBox.SelectedItems[i]);
                        myPacketDefinitions.Packets[num] = new object[this.RotatePacketBox.Items.Count];
                        this.RotatePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);

                        // Bin expansion for rotate follows the same rule, again taking the seven
                        // entries after Bin 0 in the available list.
                        if ((this.AvailableFieldsBox.SelectedItems[i].ToString().Contains("Bin 0")) && (((this.RotatePacketBox.Items.Count + this.AvailableFieldsBox.SelectedItems.Count) <= 42)))
                        {
                            if (MessageBox.Show("Add all 8 bins?", "Add all Near Bit Gamma Bins?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                for (int j = 1; j < 8; j++)
                                {
                                    this.RotatePacketBox.Items.Insert(this.RotatePacketBox.Items.Count - 2, this.AvailableFieldsBox.Items[this.AvailableFieldsBox.SelectedIndices[i] + j]);
                                    myPacketDefinitions.Packets[num] = new object[this.RotatePacketBox.Items.Count];
                                    this.RotatePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                                }
                            }
                        }
                    }
                    UpdateByteCount(PacketType.RotateType);
                    break;

            }

            // With the selection cleared, a second click adds nothing until the user picks fields
            // again.
            this.AvailableFieldsBox.ClearSelected();
        }

        /// <summary>
        /// Removes the selected entries of the active box. The loop walks from the last selected
        /// entry to the first, so position i stays valid as each removal shrinks the selection
        /// collections.
        /// </summary>
        private void RemoveFieldButton_Click(object sender, EventArgs e)
        {
            string val;
            Int32 num;
            switch (this.SelectedPacket)
            {
                case (PacketType.SurveyType):
                    val = Regex.Match(this.SurveyButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    for (int i = this.SurveyPacketBox.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        // A field that FieldCannotBeMoved reports ends the whole handler. Removals
                        // made earlier in this loop stay in the box and in Packets[num], and the
                        // count refresh and ClearSelected after the loop are skipped.
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.SurveyPacketBox.SelectedItems[i].ToString()))
                        {
                            MessageBox.Show("Cannot remove this field.", "Error");
                            return;
                        }
                        // Removal goes by the box index of the i-th selected entry, so two entries
                        // with the same text are told apart.
                        this.SurveyPacketBox.Items.RemoveAt(this.SurveyPacketBox.SelectedIndices[i]);
                        // Stores the box after each single removal, so Packets[num] matches the
                        // box even if a locked field stops the loop later.
                        myPacketDefinitions.Packets[num] = new object[this.SurveyPacketBox.Items.Count];
                        this.SurveyPacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    UpdateByteCount(PacketType.SurveyType);
                    this.SurveyPacketBox.ClearSelected();
                    break;

                case (PacketType.SlideType):
                    // The slide branch mirrors survey removal, using the number in SlideButton's
                    // text.
                    val = Regex.Match(this.SlideButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    for (int i = this.SlidePacketBox.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.SlidePacketBox.SelectedItems[i].ToString()))
                        {
                            MessageBox.Show("Cannot remove this field.", "Error");
                            return;
                        }
                        this.SlidePacketBox.Items.RemoveAt(this.SlidePacketBox.SelectedIndices[i]);
                        myPacketDefinitions.Packets[num] = new object[this.SlidePacketBox.Items.Count];
                        this.SlidePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    UpdateByteCount(PacketType.SlideType);
                    this.SlidePacketBox.ClearSelected();
                    break;

                case (PacketType.RotateType):
                    // The rotate branch mirrors survey removal, using the number in RotateButton's
                    // text.
                    val = Regex.Match(this.RotateButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    for (int i = this.RotatePacketBox.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.RotatePacketBox.SelectedItems[i].ToString()))
                        {
                            MessageBox.Show("Cannot remove this field.", "Error");
                            return;
                        }
                        this.RotatePacketBox.Items.RemoveAt(this.RotatePacketBox.SelectedIndices[i]);
                        myPacketDefinitions.Packets[num] = new object[this.RotatePacketBox.Items.Count];
                        this.RotatePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    UpdateByteCount(PacketType.RotateType);
                    this.RotatePacketBox.ClearSelected();
                    break;
            }
        }

        /// <summary>
        /// Moves the single selected entry one place up in the active box. The entry at index 0
        /// cannot be selected for this, and index 1 is refused, so nothing is ever moved into
        /// position 0.
        /// </summary>
        private void ShiftFieldUpButton_Click(object sender, EventArgs e)
        {
            string val;
            Int32 num;
            switch (this.SelectedPacket)
            {
                case (PacketType.SurveyType):
                    val = Regex.Match(this.SurveyButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    // SelectedIndex is -1 with no selection and 0 for the first entry, and both
                    // skip the move without a message.
                    if (this.SurveyPacketBox.SelectedIndex > 0)
                    {
                        // Locked fields are checked first, so a locked entry at index 1 gets the
                        // "Cannot move" message rather than the position message. break leaves the
                        // switch, so nothing changes after either message.
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.SurveyPacketBox.SelectedItem.ToString()))
                        {
                            MessageBox.Show("Cannot move this field.", "Error");
                            break;
                        }
                        if (this.SurveyPacketBox.SelectedIndex < 2)
                        {
                            MessageBox.Show("Cannot move this field further ahead in packet.", "Error");
                            break;
                        }
                        // Example: with index 5 selected, the entry is removed and reinserted at
                        // 4, the old entry 4 slides to 5, and the selection follows to 4, so
                        // repeated clicks keep moving the same entry.
                        object move = this.SurveyPacketBox.SelectedItem;
                        Int32 Index = this.SurveyPacketBox.SelectedIndex;
                        this.SurveyPacketBox.Items.RemoveAt(Index);
                        this.SurveyPacketBox.Items.Insert(Index - 1, move);
                        this.SurveyPacketBox.SelectedIndex = Index - 1;
                        // The stored copy is taken after the move, so Packets[num] holds the new
                        // order.
                        myPacketDefinitions.Packets[num] = new object[this.SurveyPacketBox.Items.Count];
                        this.SurveyPacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    break;

                case (PacketType.SlideType):
                    // The slide branch uses the same rules on SlidePacketBox and the number in
                    // SlideButton's text.
                    val = Regex.Match(this.SlideButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    if (this.SlidePacketBox.SelectedIndex > 0)
                    {
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.SlidePacketBox.SelectedItem.ToString()))
                        {
                            MessageBox.Show("Cannot move this field.", "Error");
                            break;
                        }
                        if (this.SlidePacketBox.SelectedIndex < 2)
                        {
                            MessageBox.Show("Cannot move this field further ahead in packet.", "Error");
                            break;
                        }
                        object move = this.SlidePacketBox.SelectedItem;
                        Int32 Index = this.SlidePacketBox.SelectedIndex;
                        this.SlidePacketBox.Items.RemoveAt(Index);
                        this.SlidePacketBox.Items.Insert(Index - 1, move);
                        this.SlidePacketBox.SelectedIndex = Index - 1;
                        myPacketDefinitions.Packets[num] = new object[this.SlidePacketBox.Items.Count];
                        this.SlidePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    break;

                case (PacketType.RotateType):
                    // The rotate branch uses the same rules on RotatePacketBox and the number in
                    // RotateButton's text.
                    val = Regex.Match(this.RotateButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    if (this.RotatePacketBox.SelectedIndex > 0)
                    {
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.RotatePacketBox.SelectedItem.ToString()))
                        {
                            MessageBox.Show("Cannot move this field.", "Error");
                            break;
                        }
                        if (this.RotatePacketBox.SelectedIndex < 2)
                        {
                            MessageBox.Show("Cannot move this field further ahead in packet.", "Error");
                            break;
                        }
                        object move = this.RotatePacketBox.SelectedItem;
                        Int32 Index = this.RotatePacketBox.SelectedIndex;
                        this.RotatePacketBox.Items.RemoveAt(Index);
                        this.RotatePacketBox.Items.Insert(Index - 1, move);
                        this.RotatePacketBox.SelectedIndex = Index - 1;
                        myPacketDefinitions.Packets[num] = new object[this.RotatePacketBox.Items.Count];
                        this.RotatePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    break;
            }
        }

        /// <summary>
        /// Moves the selected entry one place down. It never goes into the last two positions, and
        /// never past an entry equal to "CRC (8-bit)".
        /// </summary>
        private void ShiftFieldDownButton_Click(object sender, EventArgs e)
        {
            string val;
            Int32 num;
            switch (this.SelectedPacket)
            {
                case (PacketType.SurveyType):
                    val = Regex.Match(this.SurveyButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    // A missing selection gives -1, which fails the first test, so the click does
                    // nothing.
                    if ((this.SurveyPacketBox.SelectedIndex >= 0) && (this.SurveyPacketBox.SelectedIndex < this.SurveyPacketBox.Items.Count))
                    {
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.SurveyPacketBox.SelectedItem.ToString()))
                        {
                            MessageBox.Show("Cannot move this field.", "Error");
                            break;
                        }
                        // Example: with 10 entries, indices 8 and 9 exceed 10 - 3 and are refused.
                        // Index 7 moves only if entry 8 is not the CRC entry. The first test
                        // short-circuits on the last index, so Items[Index + 1] is never read past
                        // the end.
                        if ((this.SurveyPacketBox.SelectedIndex > this.SurveyPacketBox.Items.Count - 3) || (this.SurveyPacketBox.Items[this.SurveyPacketBox.SelectedIndex + 1].Equals("CRC (8-bit)")))
                        {
                            MessageBox.Show("Cannot move this field further forward in packet.", "Error");
                            break;
                        }
                        object move = this.SurveyPacketBox.SelectedItem;
                        Int32 Index = this.SurveyPacketBox.SelectedIndex;
                        // After RemoveAt the list is one shorter, so inserting at Index + 1 puts
                        // the entry just after the one that followed it.
                        this.SurveyPacketBox.Items.RemoveAt(Index);
                        if ((Index + 1) <= this.SurveyPacketBox.Items.Count)
                        {
                            this.SurveyPacketBox.Items.Insert(Index + 1, move);
                            this.SurveyPacketBox.SelectedIndex = Index + 1;
                        }
                        else
                        {
                            // Appending puts the entry at the end, which equals its old index when
                            // it was last, so the selection stays on it.
                            this.SurveyPacketBox.Items.Add(move);
                            this.SurveyPacketBox.SelectedIndex = Index;
                        }
                        // The stored copy is rebuilt from the box after the move.
                        myPacketDefinitions.Packets[num] = new object[this.SurveyPacketBox.Items.Count];
                        this.SurveyPacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    break;

                case (PacketType.SlideType):
                    // The slide branch uses the same down-move rules on SlidePacketBox.
                    val = Regex.Match(this.SlideButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    if ((this.SlidePacketBox.SelectedIndex >= 0) && (this.SlidePacketBox.SelectedIndex < this.SlidePacketBox.Items.Count))
                    {
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.SlidePacketBox.SelectedItem.ToString()))
                        {
                            MessageBox.Show("Cannot move this field.", "Error");
                            break;
                        }
                        if ((this.SlidePacketBox.SelectedIndex > this.SlidePacketBox.Items.Count - 3) || (this.SlidePacketBox.Items[this.SlidePacketBox.SelectedIndex + 1].Equals("CRC (8-bit)")))
                        {
                            MessageBox.Show("Cannot move this field further forward in packet.", "Error");
                            break;
                        }
                        object move = this.SlidePacketBox.SelectedItem;
                        Int32 Index = this.SlidePacketBox.SelectedIndex;
                        this.SlidePacketBox.Items.RemoveAt(Index);
                        if ((Index + 1) <= this.SlidePacketBox.Items.Count)
                        {
                            this.SlidePacketBox.Items.Insert(Index + 1, move);
                            this.SlidePacketBox.SelectedIndex = Index + 1;
                        }
                        else
                        {
                            this.SlidePacketBox.Items.Add(move);
                            this.SlidePacketBox.SelectedIndex = Index;
                        }
                        myPacketDefinitions.Packets[num] = new object[this.SlidePacketBox.Items.Count];
                        this.SlidePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    break;

                case (PacketType.RotateType):
                    // The rotate branch uses the same down-move rules on RotatePacketBox.
                    val = Regex.Match(this.RotateButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    if ((this.RotatePacketBox.SelectedIndex >= 0) && (this.RotatePacketBox.SelectedIndex < this.RotatePacketBox.Items.Count))
                    {
                        if (DipolePacketDefinitions.FieldCannotBeMoved(this.RotatePacketBox.SelectedItem.ToString()))
                        {
                            MessageBox.Show("Cannot move this field.", "Error");
                            break;
                        }
                        if ((this.RotatePacketBox.SelectedIndex > this.RotatePacketBox.Items.Count - 3) || (this.RotatePacketBox.Items[this.RotatePacketBox.SelectedIndex + 1].Equals("CRC (8-bit)")))
                        {
                            MessageBox.Show("Cannot move this field further forward in packet.", "Error");
                            break;
                        }
                        object move = this.RotatePacketBox.SelectedItem;
                        Int32 Index = this.RotatePacketBox.SelectedIndex;
                        this.RotatePacketBox.Items.RemoveAt(Index);
                        if ((Index + 1) <= this.RotatePacketBox.Items.Count)
                        {
                            this.RotatePacketBox.Items.Insert(Index + 1, move);
                            this.RotatePacketBox.SelectedIndex = Index + 1;
                        }
                        else
                        {
                            this.RotatePacketBox.Items.Add(move);
                            this.RotatePacketBox.SelectedIndex = Index;
                        }
                        myPacketDefinitions.Packets[num] = new object[this.RotatePacketBox.Items.Count];
                        this.RotatePacketBox.Items.CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the active box, and its Packets entry, with the default layout for the same
        /// packet number. This discards edits to that one packet only.
        /// </summary>
        private void RestoreToDefaultButton_Click(object sender, EventArgs e)
        {
            string val;
            Int32 num;
            switch (this.SelectedPacket)
            {
                case (PacketType.SurveyType):
                    val = Regex.Match(this.SurveyButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    if (num >= 0)
                    {
                        this.SurveyPacketBox.Items.Clear();
                        // The box is filled from DefaultPacketDefinitions. myPacketDefinitions
                        // gets its own new array rather than a reference to the default one, so
                        // the two entries are never the same array instance.
                        this.SurveyPacketBox.Items.AddRange(DefaultPacketDefinitions.Packets[num]);
                        myPacketDefinitions.Packets[num] = new object[DefaultPacketDefinitions.Packets[num].Count()];
                        DefaultPacketDefinitions.Packets[num].CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    // The count is refreshed after the restore.
                    UpdateByteCount(PacketType.SurveyType);
                    break;

                case (PacketType.SlideType):
                    val = Regex.Match(this.SlideButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    if (num >= 0)
                    {
                        this.SlidePacketBox.Items.Clear();
                        // The slide restore uses the packet number in SlideButton's text, so only
                        // that packet returns to default.
                        this.SlidePacketBox.Items.AddRange(DefaultPacketDefinitions.Packets[num]);
                        myPacketDefinitions.Packets[num] = new object[DefaultPacketDefinitions.Packets[num].Count()];
                        DefaultPacketDefinitions.Packets[num].CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    UpdateByteCount(PacketType.SlideType);
                    break;

                case (PacketType.RotateType):
                    val = Regex.Match(this.RotateButton.Text, @"\d+").Value;
                    num = Int32.Parse(val);
                    if (num >= 0)
                    {
                        this.RotatePacketBox.Items.Clear();
                        // The rotate restore uses the packet number in RotateButton's text, so
                        // only that packet returns to default.
                        this.RotatePacketBox.Items.AddRange(DefaultPacketDefinitions.Packets[num]);
                        myPacketDefinitions.Packets[num] = new object[DefaultPacketDefinitions.Packets[num].Count()];
                        DefaultPacketDefinitions.Packets[num].CopyTo(myPacketDefinitions.Packets[num], 0);
                    }
                    UpdateByteCount(PacketType.RotateType);
                    break;
            }
        }

        /// <summary>
        /// The flag is set before RunWorkerAsync, so a click while CommandBeingSent is true is
        /// ignored. WaitTimer is switched off before the worker starts, and this handler neither
        /// clears the flag nor re-enables the timer.
        /// </summary>
        private void lowPowerButton_Click(object sender, EventArgs e)
        {
            if (CommandBeingSent == false)
            {
                CommandBeingSent = true;
                WaitTimer.Enabled = false;
                LowPowerMode.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Checking the box zeroes the startup time picker and locks it. Unchecking only unlocks
        /// it, so the picker still reads 00:00:00 until the user changes it.
        /// </summary>
        private void SHStartupDelayOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(SHStartupDelayOffCheckBox.Checked)
            {
                SHStartupTimePicker.Text = "00:00:00";
                SHStartupTimePicker.Enabled = false;
            }
            else
            {
                SHStartupTimePicker.Enabled = true;
            }
        }

        /// <summary>
        /// Selecting this option warns the user and disables the four custom downlink controls and
        /// the delay combo. The handler does nothing when the button is unchecked, so it never
        /// enables them again.
        /// </summary>
        private void DAR1Button_CheckedChanged(object sender, EventArgs e)
        {
            if(DAR1Button.Checked)
            {
                MessageBox.Show("This setting will cause Downlink times to be stored, but not active.  Downlinking will ONLY be available when rotation stops with this setting.", "Downlink After Rotation");
                CustomDL0.Enabled = false;
                CustomDL1.Enabled = false;
                CustomDL2.Enabled = false;
                CustomDL3.Enabled = false;
                DownlinkDelayComboBox.Enabled = false;

            }
        }

        /// <summary>
        /// Same steps as DAR1Button, with the warning text for the rotation-and-surveys case. It
        /// also leaves the controls disabled when unchecked.
        /// </summary>
        private void DAR2Button_CheckedChanged(object sender, EventArgs e)
        {
            if (DAR2Button.Checked)
            {
                MessageBox.Show("This setting will cause Downlink times to be stored, but not active.  Downlinking will ONLY be available when rotation stops and surveys are sent with this setting.", "Downlink After Rotation And Surveys");
                CustomDL0.Enabled = false;
                CustomDL1.Enabled = false;
                CustomDL2.Enabled = false;
                CustomDL3.Enabled = false;
                DownlinkDelayComboBox.Enabled = false;

            }
        }
    }
}
