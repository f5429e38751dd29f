/*
 * Holds the catalogue of pulser token codes and sixteen default packet layouts, with the layouts
 * kept as lists of display names rather than codes. A static table maps each two-character hex
 * code to a display name, a tooltip text, a bit count and a flag. Three static helpers read the
 * tables: GetDefinition turns a packed hex string into display names, GetToolTip goes from a
 * display name to its tooltip, and FieldCannotBeMoved checks a display name against a short
 * separate list of fixed entries. Each instance carries its own template arrays, which the
 * constructor gathers into Packets by index. Every lookup is an exact, case-sensitive string
 * match, so names and codes must agree with the table text letter for letter.
 */
using System;
using System.Windows.Forms;

namespace MelriTec
{
    /// <summary>
    /// Mixes shared static lookup data with per-instance packet templates. The tables and helper
    /// methods work without an instance. Each new instance gets fresh template arrays, because
    /// instance field initializers run again on every construction, so editing one instance's
    /// templates leaves other instances unchanged.
    /// </summary>
    internal class PulserPacketDefinitions
    {
        /// <summary>
        /// One row of the token catalogue. Being a struct, it is copied by value: the foreach loops
        /// below read copies of rows. Changing a row therefore means writing a new value back into
        /// its array slot, not editing a loop variable.
        /// </summary>
        public struct individualToken
        {
            /// <summary>
            /// Two-character hex code in upper case, such as "41". GetDefinition matches
            /// two-character slices of a definition string against this with an ordinal,
            /// case-sensitive comparison, so a slice "0a" would not find the "0A" row.
            /// </summary>
            public String Token;
            /// <summary>
            /// Display name used in the packet templates and as the key for GetToolTip and
            /// FieldCannotBeMoved. Those lookups compare it exactly, so a name that differs in case
            /// or spacing from this text finds no row.
            /// </summary>
            public String FriendlyName;
            /// <summary>
            /// Help text for the entry. GetToolTip returns it for the first row, in table order,
            /// whose FriendlyName matches the requested name.
            /// </summary>
            public String ToolTip;
            /// <summary>
            /// Bit count given for the entry, with 0 on the control rows whose tooltip says they
            /// produce no transmitter output. The template comments below add these values up per
            /// template. It is stored exactly as passed to the constructor, and no method here
            /// derives or checks it.
            /// </summary>
            public int SizeInBits;
            /// <summary>
            /// Flag taken from the constructor's last argument, which is named tokenType there. For
            /// some codes its value differs between the two tables: "06" is true in the main table
            /// but false in the fixed-field table. FieldCannotBeMoved compares names only, so that
            /// difference does not change its answer.
            /// </summary>
            public bool isSequenceToken;

            /// <summary>
            /// Positional constructor used by every row of both tables, taking code, name, tooltip,
            /// bit count and flag in that order. The three text arguments share one type, so
            /// swapping any two of them still compiles and simply puts the wrong text in the wrong
            /// field.
            /// </summary>
            public individualToken(String token, String friendlyName, String toolTip, int sizeInBits, bool tokenType)
            {
                Token = token;
                FriendlyName = friendlyName;
                ToolTip = toolTip;
                SizeInBits = sizeInBits;
                // The parameter named tokenType lands in isSequenceToken unchanged; only the names
                // differ.
                isSequenceToken = tokenType;
            }
        }

        // Basic Packet Token Definitions
        static individualToken[] arrTokenAssociations =
        {
            new individualToken     ("00",      "No Operation",                                     "Do Nothing",                                                                                                                   0,      true),
            new individualToken     ("01",      "Packet Start",                                     "Signals the Tx Processor that a new packet is starting.  No transmitter output.",                                              0,      true),
            new individualToken     ("02",      "Initialize CRC (8-bit)",                           "Starts an 8-bit CRC for a packet by initializing it to 0.  No transmitter output.",                                            0,      true),
            new individualToken     ("03",      "CRC (8-bit)",                                      "Sends an 8 bit CRC at the end of a packet.  8 bits of transmitter output with no parity.",                                     8,      false),
            new individualToken     ("05",      "Rig Code",                                         "Sends the 6 bit rig code and 2 bits of parity.",                                                                               6,      false),
            new individualToken     ("06",      "Packet Number + Toolface Type",                    "Sends 4 bits of packet number n, 1 bit of toolface type, and 2 bits of parity.",                                               5,      true),
            new individualToken     ("07",      "Use Default Frequency",                            "Sets the transmit frequency to the default.  No transmitter output.",                                                          0,      true),
            new individualToken     ("08",      "Read Heading",                                     "Take a fresh sample of heading data.  No transmitter output.",                                                                 0,      false),
            new individualToken     ("09",      "Buffer Data",                                      "Move data to second buffer.  No transmitter output.",                                                                          0,      true),
            new individualToken     ("0A",      "Buffer Data Later",                                "Save variables for transmission in next packet (used for river crossing)",                                                     0,      false),
            new individualToken     ("0B",      "Gamma Sensor Required",                            "When this token is the first token in a sequence, the sequence is tagged as requiring a gamma sensor, and the dipole will watchdog if gamma is lost.",          0,      true),
            new individualToken     ("10",      "Transmitter Power - Off",                          "Turns transmit power to zero.  No transmitter output.",                                                                        0,      true),
            new individualToken     ("11",      "Transmitter Power - Default",                      "Sets transmit power to the default value set by the user (low or medium power, whichever is currently active).  No transmitter output.",                      0,      true),
            new individualToken     ("12",      "Transmitter Power - Downlink",                     "Turns transmit power to a level appropriate for downlink packets.  No transmitter output.",                                    0,      true),
            new individualToken     ("13",      "Transmitter Power - Rotate",                       "Turns transmit power to a level appropriate for rotation.  Rotation power is the default power multiplied by a percentage set by the user with the PR command.  No transmitter output.",     0,      true),
            new individualToken     ("20",      "Magnetometer X (12-bit)",                          "Sends 12 bits of Magnetometer X and 2 bits of parity.",                                                                        12,     false),
            new individualToken     ("21",      "Magnetometer Y (12-bit)",                          "Sends 12 bits of Magnetometer Y and 2 bits of parity.",                                                                        12,     false),
            new individualToken     ("22",      "Magnetometer Z (12-bit)",                          "Sends 12 bits of Magnetometer Z and 2 bits of parity.",                                                                        12,     false),
            new individualToken     ("23",      "Magnetometer X (16-bit)",                          "Sends 16 bits of Magnetometer X and 2 bits of parity.",                                                                        16,     false),
            new individualToken     ("24",      "Magnetometer Y (16-bit)",                          "Sends 16 bits of Magnetometer Y and 2 bits of parity.",                                                                        16,     false),
            new individualToken     ("25",      "Magnetometer Z (16-bit)",                          "Sends 16 bits of Magnetometer Z and 2 bits of parity.",                                                                        16,     false),
            new individualToken     ("26",      "Near Bit Gamma Bin 0",                             "Sends 9 bits of Bin 0 Gamma and 2 bits indicating which bin is the \"Up\" bin and 2 bits of parity.",                              11,     false),
            new individualToken     ("27",      "Near Bit Gamma Bin 1",                             "Sends 9 bits of Bin 1 Gamma and 2 bits of parity.",                                                                            9,      false),
            new individualToken     ("28",      "Near Bit Gamma Bin 2",                             "Sends 9 bits of Bin 2 Gamma and 2 bits of parity.",                                                                            9,      false),
            new individualToken     ("29",      "Near Bit Gamma Bin 3",                             "Sends 9 bits of Bin 3 Gamma and 2 bits of parity.",                                                                            9,      false),
            new individualToken     ("2A",      "Near Bit Gamma Bin 4",                             "Sends 9 bits of Bin 4 Gamma and 2 bits of parity.",                                                                            9,      false),
            new individualToken     ("2B",      "Near Bit Gamma Bin 5",                             "Sends 9 bits of Bin 5 Gamma and 2 bits of parity.",                                                                            9,      false),
            new individualToken     ("2C",      "Near Bit Gamma Bin 6",                             "Sends 9 bits of Bin 6 Gamma and 2 bits of parity.",                                                                            9,      false),
            new individualToken     ("2D",      "Near Bit Gamma Bin 7",                             "Sends 9 bits of Bin 7 Gamma and 2 bits of parity.",                                                                            9,      false),
            new individualToken     ("30",      "Accelerometer X (12-bit)",                         "Sends 12 bits of Accelerometer X and 2 bits of parity.",                                                                       12,     false),
            new individualToken     ("31",      "Accelerometer Y (12-bit)",                         "Sends 12 bits of Accelerometer Y and 2 bits of parity.",                                                                       12,     false),
            new individualToken     ("32",      "Accelerometer Z (12-bit)",                         "Sends 12 bits of Accelerometer Z and 2 bits of parity.",                                                                       12,     false),
            new individualToken     ("36",      "Near Bit Gamma Max",                               "Sends 9 bits of Max NB Gamma Value and 2 bits of parity.",                                                                     9,      false),
            new individualToken     ("37",      "Near Bit Gamma Min",                               "Sends 9 bits of Min NB Gamma Value  and 2 bits of parity.",                                                                    9,      false),
            new individualToken     ("38",      "Near Bit Gamma Left",                              "Sends 9 bits of Left NB Gamma Value  and 2 bits of parity.",                                                                   9,      false),
            new individualToken     ("39",      "Near Bit Gamma Right",                             "Sends 9 bits of Right NB Gamma Value  and 2 bits of parity.",                                                                  9,      false),
            new individualToken     ("3A",      "Near Bit Gamma Angle",                             "Sends 5 bits of NB Gamma Angle Value  and 2 bits of parity.",                                                                  5,      false),
            new individualToken     ("3B",      "Near Bit Magnetometer Y",                          "Sends 12 bits of Accelerometer Z and 2 bits of parity.",                                                                       8,     true),
            new individualToken     ("3C",      "Near Bit Magnetometer Z",                          "Sends 12 bits of Accelerometer Z and 2 bits of parity.",                                                                       8,     true),
            new individualToken     ("3D",      "Heading Packet Count",                             "Sends 8 bits of Count of Heading Packets and 2 bits of parity.",                                                               8,     true),

            new individualToken     ("3E",      "Gamma Packet Count",                               "Sends 8 bits of Count of Gamma Packets and 2 bits of parity.",                                                                 8,     true),
            new individualToken     ("3F",      "Near Bit Azimuth",                                     "Sends 12 bits of Near Bit Azimuth and 2 bits of parity.",                                                                      12,      false),
            new individualToken     ("40",      "Azimuth",                                              "Sends 12 bits of Azimuth and 2 bits of parity.",                                                                               12,     false),
            new individualToken     ("41",      "Inclination",                                          "Sends 12 bits of Inclination and 2 bits of parity.",                                                                           12,     false),
            new individualToken     ("42",      "Toolface",                                             "Sends 6 bits of Toolface and 2 bits of parity.",                                                                               6,      false),
            new individualToken     ("43",      "Total Gravitational Field",                            "Sends 8 bits of Total Grav. Field and 2 bits of parity.",                                                                      8,      false),
            new individualToken     ("44",      "Total Magnetic Field",                                 "Sends 12 bits of Total Mag. Field and 2 bits of parity.",                                                                      12,     false),
            new individualToken     ("45",      "Start Delta Magnetometer Roll Calculation",            "Starts the calculation for Delta Magnetometer Roll.  Must be called 6 seconds before 'Delta Magnetometer Roll' field. (Must be at least 27 bits previous at 9Hz is the worst case).  No transmitter output.",
                                                                                                                                                                                                0,      true),
            new individualToken     ("46",      "Delta Magnetometer Roll",                              "Sends 5 bits Delta Magnetic Roll and 2 parity bits.",                                                                          5,      false),
            new individualToken     ("47",      "Dip Angle",                                            "Sends 12 bits dip angle and 2 parity bits.  Data is stored as a signed integer scaled to the range –90 to 90 degrees.",        12,     false),
            new individualToken     ("48",      "Near Bit Inclination",                                 "Sends 12 bits of Near Bit inclination and 2 bits of parity.",                                                                  12,     false),
            new individualToken     ("49",      "Secondary Azimuth",                                    "Sends 12 bits of Azimuth from secondary source.",                                                                              12,     false),
            new individualToken     ("4A",      "Secondary Inclination",                                "Sends 12 bits of Inclination from secondary source.",                                                                          12,     false),
            new individualToken     ("4B",      "Secondary Toolface",                                   "Sends 6 bits of Toolface from secondary source.",                                                                              6,      false),
            new individualToken     ("4C",      "Shock Count",                                          "Sends 10 bits of Shock count plus 2 parity bits.",                                                                             12,     false),
            new individualToken     ("4D",      "Near Bit Status",                                      "Sends 5 bits of Near Bit Status.",                                                                                             5,      false),
            new individualToken     ("4E",      "Shock from Gamma (12-bit)",                            "Sends 12 bits of Shock from Gamma.",                                                                                           12,     false),
            new individualToken     ("4F",      "Near Bit Shock Gamma (12-bit)",                        "Sends 12 bits of Shock from Near Bit Packet.",                                                                                 12,     false),

            new individualToken     ("50",      "Formation Resistance",                             "Sends 9 bits of Formation Resistance and 2 bits of parity.",                                                                   9,      false),
            new individualToken     ("51",      "Battery 1 Voltage",                                "Sends 8 bits of Battery 1 Voltage and 2 bits of parity.",                                                                      8,      true),
            new individualToken     ("52",      "Battery 2 Voltage",                                "Sends 8 bits of Battery 2 Voltage and 2 bits of parity.",                                                                      8,      true),
            new individualToken     ("53",      "Peak Antenna Voltage",                             "Sends 8 bits of Antenna Voltage and 2 bits of parity.",                                                                        8,      true),
            new individualToken     ("54",      "Power - Freq - Temperature",                       "Sends 10 bits Power, Frequency and Temperature.",                                                                              10,     true),
            new individualToken     ("55",      "Temperature + Power + Shutdown",                   "Sends 7 bits of Temperature plus 2 bits of Power Level plus 1 bit of Shutdown plus 1 bit of Battery (total 11 bits) and 2 bits of parity.",         11,     false),
            new individualToken     ("56",      "Gamma + Shutdown",                                 "Sends 9 bits of Gamma, a shutdown bit, a battery bit (for a total of 11 bits), and 2 bits of parity.",                         11,     false),
            new individualToken     ("57",      "Transmission Power",                               "Sends 6 bits of current transmission power and 2 bits of parity.",                                                             6,      false),
            new individualToken     ("58",      "Gamma",                                            "Sends 9 bits of Gamma Counts per second and 2 bits of parity.",                                                                9,      false),
            new individualToken     ("59",      "Shock from Gamma (8-bit)",                         "Sends 8 bits of Shock from Gamma ShockX(4) + ShockY(4), and 2 bits parity.",                                                   8,      false),
            new individualToken     ("5A",      "Flow Indicator (8-bits)",                          "Sends 8 bits of local shock (from the head) and 2 bits parity.  Shock is reported in 1/5 gee units.",                         8,      false),
            new individualToken     ("5B",      "Flow Indicator (5-bits)",                          "Sends 5 bits of local shock (from the head) and 2 bits parity.  Shock is in gees, with values in excess of 31 gees reported as 31 gees.",        5,      false),
            new individualToken     ("5C",      "Near Bit Gamma Total",                             "Sends 9 bits of Near Bit Gamma Counts per second and 2 bits of parity.",                                                       9,      false),
            new individualToken     ("5D",      "Near Bit Gamma Up",                                "Sends 9 bits of Near Bit UP Gamma Counts per second and 2 bits of parity.",                                                    9,      false),
            new individualToken     ("5E",      "Near Bit Gamma Down",                              "Sends 9 bits of Near Bit DOWN Gamma Counts per second and 2 bits of parity.",                                                  9,      false),
            new individualToken     ("5F",      "Near Bit Shock Gamma (8-bit)",                     "Value obtained from Near Bit sensor.  Sends 8 bits of Shock from Gamma ShockX(4) + ShockY(4), and 2 bits parity.",             8,      false),
            new individualToken     ("60",      "Bore Pressure",                                    "Sends 10 bits of Inner (Bore) Pressure and 2 bits of parity.",                                                                 10,     false),
            new individualToken     ("61",      "Annular Pressure",                                 "Sends 10 bits of Outer (Annular) Pressure and 2 bits of parity.",                                                              10,     false),
            new individualToken     ("62",      "Temperature",                                      "Sends 7 bits of Temperature and 2 bits of parity.",                                                                            7,      true),
            new individualToken     ("63",      "Rotation (RPM)",                                   "Sends 6 bits of Rotation and 2 bits of parity.  Rotation rate is a non-negative integer measured in units of 5 RPM.",           6,      false),
            new individualToken     ("64",      "Near Bit Rotation",                                "Sends 6 bits of Rotation and 2 bits of parity.  Rotation rate is a non-negative integer measured in units of 5 RPM. Value is obtained from downhole directional sensor (through near bit packet)",           6,      false),
            new individualToken     ("66",      "Gamma Count (12-bit)",                             "Sends 12 bits of Gamma and 2 bits of parity.  Gamma C units of 5 RPM. Value is obtained from downhole directional sensor (through near bit packet)",           12,      false),
            new individualToken     ("67",      "Shut Down & Power",                                "1 Bit Shutdown, 2 Bits Power, 1 Bit Battery.",                                                                                 4,      false),
            new individualToken     ("68",      "Battery Voltage",                                  "Voltage of the currently selected battery/batteries.",                                                                         7,      false),
            new individualToken     ("69",      "Shock + Magnetic Blind Spot",                      "3 Bits Shock plus 1 magnetic blind spot indicator bit and 2 bits of parity.",                                                  4,      false),
            new individualToken     ("6A",      "Pump Pressure",                                    "10 Bit Pump pressure from secondary source.",                                                                                  10,     false),
            new individualToken     ("6B",      "Secondary Inner Pressure",                         "10 Bit Inner pressure from secondary source.",                                                                                 10,     true),
            new individualToken     ("6C",      "Secondary Temperature",                            "7 bit temperature from secondary source.",                                                                                     7,      true),
            new individualToken     ("6D",      "Secondary Gamma",                                  "9 bit gamma count from secondary source.",                                                                                     9,      true),
            new individualToken     ("6E",      "Secondary Shock",                                  "5 bit Shock from secondary source.",                                                                                           5,      true),

            new individualToken     ("70",      "Start Quiet Time",                                 "Starts a quiet time to listen for data from surface.  No transmitter output.",                                                 0,      true),
            new individualToken     ("71",      "Amplitude of downlink data",                       "Send the amplitude of the last received downlink command.  16 bits of data plus 2 parity bits.",                               16,     false),
            new individualToken     ("72",      "Downlink data 1",                                  "Sends the first byte of data received during a quiet time back to the surface, plus 2 parity bits.",                           9,      false),
            new individualToken     ("73",      "Downlink data 2",                                  "Sends the second byte of received data plus 2 parity bits.",                                                                   8,      false),
            new individualToken     ("74",      "Downlink data 3",                                  "Sends the third byte of received data plus 2 parity bits.",                                                                    8,      false),
            new individualToken     ("75",      "Downlink data 4",                                  "Send the fourth byte of received data plus 2 parity bits.",                                                                    8,      false),
            new individualToken     ("76",      "Battery Cap 1 Upper",                              "Battery capacity of battery 1 in upper string, in percent (0 to 100).  7 bits data, 2 bits parity.",                           7,      true),
            new individualToken     ("77",      "Battery Cap 1 Lower",                              "Battery capacity of battery 1 in lower string, in percent (0 to 100).  7 bits data, 2 bits parity.",                           7,      true),
            new individualToken     ("78",      "Battery Cap 2 Upper",                              "Battery capacity of battery 2 in upper string, in percent (0 to 100).  7 bits data, 2 bits parity.",                           7,      true),
            new individualToken     ("79",      "Battery Cap 2 Lower",                              "Battery capacity of battery 2 in lower string, in percent (0 to 100).  7 bits data, 2 bits parity.",                           7,      true),

            new individualToken     ("80",      "Delay (Send Zeros)",                               "Sends zeros and 2 bits of parity.",                                                                                            8,      true),
            new individualToken     ("81",      "Shock Level",                                      "Sends 6 bits of Shock Level and 2 bits of parity.",                                                                            6,      false),
            new individualToken     ("82",      "Shock Average",                                    "Sends 12 bits of Zeros and 2 bits of parity.",                                                                                 12,     false),
            new individualToken     ("83",      "Shock Maximum",                                    "Sends 12 bits of Zeros and 2 bits of parity.",                                                                                 12,     false),
            new individualToken     ("84",      "Vibration (RMS) (Colors and Values)",              "Sends 12 bits of Zeros and 2 bits of parity.",                                                                                 12,     false),
            new individualToken     ("85",      "Shock & Vibration Levels (Colors Only)",           "Sends 2 bits of Shock level, 2 bits of Vibration level, and 2 bits of parity.",                                                4,      false),
            new individualToken     ("86",      "Magnetometer X (21-bit)",                          "Sends 21 bits of Magnetometer X and 2 bits of parity.",                                                                        21,     false),
            new individualToken     ("87",      "Magnetometer Y (21-bit)",                          "Sends 21 bits of Magnetometer Y and 2 bits of parity.",                                                                        21,     false),
            new individualToken     ("88",      "Magnetometer Z (21-bit)",                          "Sends 21 bits of Magnetometer Z and 2 bits of parity.",                                                                        21,     false),
            new individualToken     ("89",      "Accelerometer X (21-bit)",                         "Sends 21 bits of Accelerometer X and 2 bits of parity.",                                                                       21,     false),
            new individualToken     ("8A",      "Accelerometer Y (21-bit)",                         "Sends 21 bits of Accelerometer Y and 2 bits of parity.",                                                                       21,     false),
            new individualToken     ("8B",      "Accelerometer Z (21-bit)",                         "Sends 21 bits of Accelerometer Z and 2 bits of parity.",                                                                       21,     false),
            new individualToken     ("8C",      "Rotation, Signed",                                 "Sends 7 bits of Signed Rotation and 2 bits of parity.",                                                                        7,      false),
            new individualToken     ("8D",      "Rotation Maximum",                                 "Sends 7 bits of Maximum Rotation and 2 bits of parity.",                                                                       7,      false),
            new individualToken     ("8E",      "Rotation Minimum",                                 "Sends 7 bits of Minimum Rotation and 2 bits of parity.",                                                                       7,      false),

            new individualToken     ("90",      "Rotary Steerable Diag + Shutdown + Battery",       "Rotary Steerable Diagnostic.  Sends 3 bits Rotary Steerable Diagnostic, 1 bit shutdown, 1 bit battery (total 5 bits) and 2 bits of parity.",        5,      false),
            new individualToken     ("91",      "Rotary Steerable word 1",                          "Rotary Steerable Data Word 1.  Sends 16 bits of data and 2 bits parity.",                                                      16,     false),
            new individualToken     ("92",      "Rotary Steerable word 2",                          "Rotary Steerable Data Word 2.  Sends 16 bits of data and 2 bits parity.",                                                      16,     false),
            new individualToken     ("93",      "Rotary Steerable word 3",                          "Rotary Steerable Data Word 3.  Sends 16 bits of data and 2 bits parity.",                                                      16,     false),
            new individualToken     ("94",      "Bent Sub 0",                                       "Uplink of data obtained from the Bent Sub(Part 0).  Sends 4 bits of data and 2 bits parity.",                                  4,      true),
            new individualToken     ("95",      "Bent Sub 1",                                       "Uplink of data obtained from the Bent Sub(Part 1).  Sends 4 bits of data and 2 bits parity.",                                  4,      true),
            new individualToken     ("96",      "Bent Sub 2",                                       "Uplink of data obtained from the Bent Sub(Part 2).  Sends 4 bits of data and 2 bits parity.",                                  4,      true),
            new individualToken     ("97",      "Bent Sub 3",                                       "Uplink of data obtained from the Bent Sub(Part 3).  Sends 4 bits of data and 2 bits parity.",                                  4,      true),
            new individualToken     ("98",      "Bent Sub 4",                                       "Uplink of data obtained from the Bent Sub(Part 4).  Sends 4 bits of data and 2 bits parity.",                                  4,      true),

            new individualToken     ("99",      "CBG ResB",                                         "Average formation ('background') resistivity.  Sends 16 bits of data and 2 bits parity.",                                      16,     true),
            new individualToken     ("9A",      "CBG ResV",                                         "Vector resistivity.  Sends 8 bits of data and 2 bits parity.",                                                                 8,      true),
            new individualToken     ("9B",      "CBG ResA",                                         "Vector angle.  Sends 8 bits of data and 2 bits parity.",                                                                       8,      true),
            new individualToken     ("9C",      "CBG ResC",                                         "Inclinometer-corrected vector angle.  Sends 8 bits of data and 2 bits parity.",                                                8,      true),
            new individualToken     ("9D",      "CBG NGT",                                          "Average Gamma Rate.  Sends 8 bits of data and 2 bits parity.",                                                                 8,      true),
            new individualToken     ("9E",      "Resistivity Phase",                                "Resistivity Phase Difference.  Sends 12 bits of data and 2 bits parity.",                                                     12,     false),
            new individualToken     ("9F",      "Resistivitiy Amplitude Ratio",                     "Resistivity Amplitude Ratio.  Sends 12 bits of data and 2 bits parity.",                                                       12,     false),
            new individualToken     ("9E",      "Resistivity Phase",                                "Resistivity Phase Difference.  Sends 12 bits of data and 2 bits parity.",                                                     12,     false),
            new individualToken     ("9F",      "Resistivitiy Amplitude Ratio",                     "Resistivity Amplitude Ratio.  Sends 12 bits of data and 2 bits parity.",                                                       12,     false),

            new individualToken     ("A0",      "Jump",                                             "Forward relative jump of n tokens (0..n..255).  No transmitter output.",                                                       0,      true),
            new individualToken     ("A1",      "Jump to Next Sequence",                            "Jump to the start of the next sequence.  No transmitter output.",                                                              0,      true),
            new individualToken     ("A2",      "Jump If Surveying",                                "Relative jump of n tokens (-127..n..128) if in surveying mode.  Surveying mode occurs just after rotation stops.  The user sets the repeat count with the SPR command.   The jump will only occur if 1) rotation sensing is active, 2) we are not rotating, and 3) the survey count is less than its end value.  No transmitter output.",
                                                                                                                                                                                                0,      true),
            new individualToken     ("A3",      "Survey Sent",                                      "Decrement the survey counter.  When placed at the end of a packet, this instruction will cause the packet to be counted as a survey packet.  No transmitter output.", 0,      true),
            new individualToken     ("A4",      "Jump If Sliding",                                  "Relative jump of n tokens (-127..n..128) if in sliding mode.  Sliding mode occurs after surveying mode has expired.  The jump will only occur if 1) rotation sensing is active, 2) we are not rotating, and 3) the survey count has reached its end value.  No transmitter output.",
                                                                                                                                                                                                0,      true),
            new individualToken     ("A5",      "Jump If Rotating",                                 "Relative jump of n tokens (-127..n..128) if rotating.  The jump will occur if 1) we are officially rotating, 2) rotation sensing is active, and 3) we have received rotation packets recently.  No transmitter output.",
                                                                                                                                                                                                0,      true),
            new individualToken     ("A6",      "Jump If Not Rotating",                             "Relative jump of n tokens (-127..n..128) if not rotating.  The jump will occur if 1) we are officially not rotating, 2) rotation sensing is active, and 3) we have received rotation packets recently.  No transmitter output.",
                                                                                                                                                                                                0,      true),
            new individualToken     ("A7",      "Jump If No Rotary Steerable Data",                 "Relative jump of n tokens (-127..n..128) if no rotary steerable data is available.  No transmitter output.",                                   0,      true),
            new individualToken     ("A8",      "Jump If No Quiet Time",                            "Forward relative jump of n tokens (0..n..255) if quiet time flag is not set or if rotating and the user has specified no downlinks during rotation using RE=2.  (This instruction is used to jump over quiet time packets 2 and 3.)  No transmitter output.",
                                                                                                                                                                                                0,      true),
            new individualToken     ("A9",      "Quiet Resync",                                     "Sends a varable length sequence of ones and zeroes to help resync the top end unit after a quiet time.",                       0,      true),
            new individualToken     ("AA",      "Zero Resync",                                      "Sends a varable length sequence of ones and zeroes to help resync the top end unit before a packet #2.",                       0,      true),
            new individualToken     ("AB",      "River Resync",                                     "Sends a river crossing resync pattern.",                                                                                       0,      true),
            new individualToken     ("AD",      "Jump if Vibrating",                                "Relative jump of n tokens (-128..n..127) if vibrating.  The jump will occur if 1) the tool is officially vibrating, and 2) vibration sensing is active.",            0,       true),
            new individualToken     ("AE",      "Jump Vibration Sensing",                           "Relative jump of n tokens (-128..n..127) if vibration sensing is active (CDV=1).",                                            0,       true),

            new individualToken     ("C0",      "Send Packet 0",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C1",      "Send Packet 1",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C2",      "Send Packet 2",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C3",      "Send Packet 3",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C4",      "Send Packet 4",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C5",      "Send Packet 5",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C6",      "Send Packet 6",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C7",      "Send Packet 7",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C8",      "Send Packet 8",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("C9",      "Send Packet 9",                                    "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("CA",      "Send Packet 10",                                   "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("CB",      "Send Packet 11",                                   "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("CC",      "Send Packet 12",                                   "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("CD",      "Send Packet 13",                                   "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("CE",      "Send Packet 14",                                   "For n = 1..16, sends the given packet.",                                                                                       0,      true),
            new individualToken     ("CF",      "Send Packet 15",                                   "For n = 1..16, sends the given packet.",                                                                                       0,      true),

            new individualToken     ("D0",      "Send Zero Data",                                   "Sends an empty packet.   This packet may be sent at times when no data is required to be transmitted.",                        0,      true),
            new individualToken     ("D1",      "Quiet Time Check",                                 "This token is inserted into a sequence whereever a quiet time opportunity should be taken if the time has come for one.",      0,      true),

            new individualToken     ("E1",      "Return If Not Rotating",                           "Abort packet if tool has stopped rotating",                                                                                    0,      false),
            new individualToken     ("E2",      "Return If Rotating",                               "Abort packet if tool is rotating",                                                                                             0,      false),

            new individualToken     ("E0",      "Return If Rotary Steerable",                       "Returns from a macro if there is new rotary steerable data.",                                                                  0,      false),

            new individualToken     ("EE",      "End Packet",                                       "This instruction is put at the end of a macro to return to the main sequence.",                                                0,      true),
            new individualToken     ("FF",      "End of Packet",                                    "This instruction is put at the end of a packet to return to the main sequence.",                                               0,      true),
        };

        // Immutable fields - fields that cannot be moved around / deleted.  No inconsistency checking takes place on these fields at this time.
        static individualToken[] arrPermanentFields =
        {
            new individualToken     ("01",      "Packet Start",                                     "Signals the Tx Processor that a new packet is starting.  No transmitter output.",                                              0,      true),
            new individualToken     ("06",      "Packet Number + Toolface Type",                    "Sends 4 bits of packet number n, 1 bit of toolface type, and 2 bits of parity.  This is the same as PKNUM_TFT, but the packet number is derived from the current packet macro rather than from the argument.",               5,      false),
            new individualToken     ("A3",      "Survey Sent",                                      "Decrement the survey counter.  When placed at the end of a packet, this instruction will cause the packet to be counted as a survey packet.  No transmitter output.",0,      false),
            new individualToken     ("EE",      "End Packet",                                       "This instruction is put at the end of a macro to return to the main sequence.",                                                0,      true),
            new individualToken     ("FF",      "End of Packet",                                    "This instruction is put at the end of a packet to return to the main sequence.",                                               0,      true),
        };

        /// <summary>
        /// Default template 0, held as display names, not hex codes. It is declared as object[],
        /// the same element type GetDefinition fills. By the SizeInBits column, its data names add
        /// up to 49 bits (Packet Number + Toolface Type 5, Inclination 12, Azimuth 12, Total
        /// Gravitational Field 8, Total Magnetic Field 12). The row for "End Packet" adds 0.
        /// </summary>
        public object[] Packet0Tokens = { "Survey Packet Start",                 "Packet Number + Toolface Type",                 "Inclination",              "Azimuth",             "Total Gravitational Field",              "Total Magnetic Field",                                         "End Packet"};
        /// <summary>
        /// Template 0 with "Dip Angle" inserted before the end: eight names in all. The extra
        /// 12-bit field raises the data total from 49 to 61 bits.
        /// </summary>
        public object[] Packet1Tokens = { "Survey Packet Start",                 "Packet Number + Toolface Type",                 "Inclination",              "Azimuth",             "Total Gravitational Field",              "Total Magnetic Field",                        "Dip Angle",     "End Packet"};
        /// <summary>
        /// Seven names: a quiet start, the packet number, a heading read, the rig code, toolface,
        /// an 8-bit CRC and the end. By SizeInBits that is 5 + 0 + 6 + 6 + 8 = 25 bits. "Read
        /// Heading" sits before "Toolface", in line with its tooltip about taking a fresh heading
        /// sample.
        /// </summary>
        public object[] Packet2Tokens = { "Quiet Packet Start",                  "Packet Number + Toolface Type",                 "Read Heading",             "Rig Code",            "Toolface",                               "CRC (8-bit)",                                                  "End Packet"};
        /// <summary>
        /// Thirteen names carrying the four downlink data bytes, their amplitude, formation
        /// resistance and transmission power, then a CRC. By SizeInBits the data total is 5 + 6 + 9
        /// + 8 + 8 + 8 + 16 + 9 + 6 + 8 = 83 bits. "Downlink data 1" counts 9 there, while the
        /// other three bytes count 8 each.
        /// </summary>
        public object[] Packet3Tokens = { "Quiet Packet Start",                  "Packet Number + Toolface Type",                 "Read Heading",             "Toolface",            "Downlink data 1",                        "Downlink data 2",          "Downlink data 3",  "Downlink data 4",     "Amplitude of downlink data",      "Formation Resistance", "Transmission Power", "CRC (8-bit)", "End Packet"};
        /// <summary>
        /// Nine names: start, packet number, then the three 12-bit accelerometer axes followed by
        /// the three 12-bit magnetometer axes. The six sensor fields give 6 × 12 = 72 bits, plus 5
        /// for the packet number, for 77.
        /// </summary>
        public object[] Packet4Tokens = { "Survey Packet Start",                 "Packet Number + Toolface Type",                 "Accelerometer X (12-bit)", "Accelerometer Y (12-bit)", "Accelerometer Z (12-bit)",               "Magnetometer X (12-bit)",                                      "Magnetometer Y (12-bit)",     "Magnetometer Z (12-bit)",  "End Packet"};
        /// <summary>
        /// Template 4 with "Gamma" placed between the accelerometer and magnetometer groups: ten
        /// names. The 9-bit gamma field brings the data total from 77 to 86 bits.
        /// </summary>
        public object[] Packet5Tokens = { "Survey Packet Start",                 "Packet Number + Toolface Type",                 "Accelerometer X (12-bit)", "Accelerometer Y (12-bit)", "Accelerometer Z (12-bit)",               "Gamma",                "Magnetometer X (12-bit)",          "Magnetometer Y (12-bit)",     "Magnetometer Z (12-bit)",  "End Packet"};
        /// <summary>
        /// The longest default template, at 21 names. It mixes 12-bit accelerometer axes with
        /// 16-bit magnetometer axes, three heading reads, delta roll, the combined
        /// temperature/power/shutdown field, both pressures and a CRC. By SizeInBits: 5 + 36 + 48 +
        /// 5 + 3×6 + 11 + 10 + 10 + 8 = 151 bits.
        /// </summary>
        public object[] Packet6Tokens = { "Survey Packet Start",                 "Packet Number + Toolface Type",                 "Accelerometer X (12-bit)", "Accelerometer Y (12-bit)", "Accelerometer Z (12-bit)",               "Read Heading",             "Toolface",                         "Magnetometer X (16-bit)",     "Magnetometer Y (16-bit)",          "Magnetometer Z (16-bit)",          "Buffer Data Later",        "Read Heading",                 "Delta Magnetometer Roll",           "Read Heading",                 "Toolface",             "Temperature + Power + Shutdown",       "Annular Pressure",       "Bore Pressure",             "Toolface", "CRC (8-bit)", "End Packet"};
        /// <summary>
        /// Nine names, close to template 0 but with "Toolface" and "Gamma" inserted between
        /// inclination and azimuth. The data total is 5 + 12 + 6 + 9 + 12 + 8 + 12 = 64 bits.
        /// </summary>
        public object[] Packet7Tokens = { "Survey Packet Start",                 "Packet Number + Toolface Type",                 "Inclination",              "Toolface",            "Gamma",                                  "Azimuth",                          "Total Gravitational Field",        "Total Magnetic Field", "End Packet"};
        /// <summary>
        /// Fifteen names: after start and packet number come six "Read Heading"/"Toolface" pairs.
        /// Only the toolface fields carry bits, giving 5 + 6 × 6 = 41 bits.
        /// </summary>
        public object[] Packet8Tokens = { "Slide Packet Start",                  "Packet Number + Toolface Type",                 "Read Heading", "Toolface",            "Read Heading",     "Toolface",     "Read Heading",     "Toolface",    "Read Heading",    "Toolface",    "Read Heading",   "Toolface",     "Read Heading", "Toolface", "End Packet"};
        /// <summary>
        /// Fifteen names: after start and packet number, the group "Read Heading", "Toolface",
        /// "Gamma" repeats four times. The data total is 5 + 4 × (6 + 9) = 65 bits.
        /// </summary>
        public object[] Packet9Tokens = { "Slide Packet Start",                  "Packet Number + Toolface Type",                 "Read Heading", "Toolface",            "Gamma",            "Read Heading", "Toolface",         "Gamma",        "Read Heading",    "Toolface",    "Gamma",          "Read Heading", "Toolface",     "Gamma",    "End Packet"};
        /// <summary>
        /// Fourteen names: six "Gamma" entries with "Return If Not Rotating" between each
        /// neighbouring pair, five returns in all. By that row's tooltip, the packet is cut short
        /// at the first return after rotation stops. The full 5 + 6 × 9 = 59 bits are sent only if
        /// rotation lasts to the end.
        /// </summary>
        public object[] Packet10Tokens = { "Rotate Packet Start",             "Packet Number + Toolface Type",                 "Gamma",    "Return If Not Rotating",    "Gamma",    "Return If Not Rotating", "Gamma",     "Return If Not Rotating",    "Gamma",    "Return If Not Rotating",    "Gamma",    "Return If Not Rotating",   "Gamma",  "End Packet"};
        /// <summary>
        /// Sixteen names: seven data names (gamma, both pressures and "Vibration from Gamma"), each
        /// after the first guarded by "Return If Not Rotating", so six returns in all. It follows
        /// the same early-exit pattern as template 10.
        /// </summary>
        public object[] Packet11Tokens = { "Rotate Packet Start",             "Packet Number + Toolface Type",                 "Gamma",    "Return If Not Rotating",    "Annular Pressure",     "Return If Not Rotating",   "Gamma",    "Return If Not Rotating",    "Bore Pressure",        "Return If Not Rotating",      "Gamma",    "Return If Not Rotating",    "Vibration from Gamma",        "Return If Not Rotating",      "Gamma",  "End Packet"};
        /// <summary>
        /// Twelve names pairing heading reads with toolface, with annular pressure, bore pressure
        /// and "Vibration from Gamma" spread between the pairs.
        /// </summary>
        public object[] Packet12Tokens = { "Slide Packet Start",                 "Packet Number + Toolface Type",                 "Read Heading", "Toolface",            "Annular Pressure", "Read Heading", "Toolface",     "Bore Pressure", "Vibration from Gamma", "Read Heading", "Toolface",      "End Packet"};
        /// <summary>
        /// Fourteen names: template 12's layout with two "Gamma" entries added, one after the first
        /// toolface and one after the vibration entry.
        /// </summary>
        public object[] Packet13Tokens = { "Slide Packet Start",                 "Packet Number + Toolface Type",                 "Read Heading", "Toolface",            "Gamma",             "Annular Pressure", "Read Heading", "Toolface", "Bore Pressure", "Vibration from Gamma", "Gamma",                 "Read Heading",     "Toolface",      "End Packet"};
        /// <summary>
        /// Fourteen names: a survey set (inclination, azimuth, both field totals), two toolface
        /// readings, two "Gamma Count 12 Bit" entries, "Shut Down &amp; Power" and a CRC before the
        /// end.
        /// </summary>
        public object[] Packet14Tokens = { "Survey Packet Start",                 "Packet Number + Toolface Type",                 "Inclination",    "Toolface",   "Gamma Count 12 Bit",                        "Azimuth",                          "Total Gravitational Field",            "Total Magnetic Field",               "Read Heading",             "Toolface",     "Gamma Count 12 Bit",                 "Shut Down & Power",                  "CRC (8-bit)",      "End Packet"};
        /// <summary>
        /// Eighteen names, and the only default template whose first name is not a start name.
        /// "Return If Rotary Steerable" appears before the start and between most data names. By
        /// its tooltip, the packet is left as soon as new rotary steerable data arrives. The data
        /// names listed total 5 + 12 + 9 + 12 + 8 + 12 + 9 + 5 = 72 bits.
        /// </summary>
        public object[] Packet15Tokens = { "Return If Rotary Steerable",        "Survey Packet Start",                                  "Packet Number + Toolface Type",                        "Return If Rotary Steerable",      "Inclination",  "Return If Rotary Steerable",           "Gamma", "Return If Rotary Steerable",      "Azimuth", "Return If Rotary Steerable",      "Total Gravitational Field", "Return If Not Rotating", "Total Magnetic Field",     "Read Heading",                                            "Return If Rotary Steerable",                     "Gamma",            "Rotary Steerable Diag + Shutdown + Battery",       "End Packet"};
        /// <summary>
        /// Index-addressed view of the sixteen templates. Each slot is null until the constructor
        /// fills it. Once filled, slot n refers to the same array object as PacketnTokens, so an
        /// edit made through either one is seen through both.
        /// </summary>
        public object[][] Packets = new object[16][];

        /// <summary>
        /// Shared by all instances and not read-only, so assigning it anywhere changes it for every
        /// user of the class. The longest default template here, Packet6Tokens, has 21 names, well
        /// under 50.
        /// </summary>
        public static int PacketSizeLimit = 50;

        /// <summary>
        /// The field initializers above have already run by the time this body starts, so fresh
        /// template arrays exist and only references are stored; no element is copied.
        /// </summary>
        public PulserPacketDefinitions()
        {
            // Slot numbers match template numbers one for one, from 0 to 15, so Packets[n] always
            // means template n right after construction.
            Packets[0] = Packet0Tokens;
            Packets[1] = Packet1Tokens;
            Packets[2] = Packet2Tokens;
            Packets[3] = Packet3Tokens;
            Packets[4] = Packet4Tokens;
            Packets[5] = Packet5Tokens;
            Packets[6] = Packet6Tokens;
            Packets[7] = Packet7Tokens;
            Packets[8] = Packet8Tokens;
            Packets[9] = Packet9Tokens;
            Packets[10] = Packet10Tokens;
            Packets[11] = Packet11Tokens;
            Packets[12] = Packet12Tokens;
            Packets[13] = Packet13Tokens;
            Packets[14] = Packet14Tokens;
            // After this line all 16 slots are filled. Packets has exactly 16 slots, so an index
            // of 16 or more throws IndexOutOfRangeException.
            Packets[15] = Packet15Tokens;
        }

        /// <summary>
        /// This is the only definition that should ever be used for token/hex/name "lookup".  Any name change needs to be updated here and nowhere else.
        /// </summary>
        public static individualToken[] TokenAssociations
        {
            // Returns the table array itself, not a copy, because arrays are reference types. A
            // caller that writes a row through it changes what GetDefinition and GetToolTip see
            // for the rest of the run.
            get
            {
                return arrTokenAssociations;
            }
        }

        /// <summary>
        /// Binary definitions are stored as strings of two-character hex codes that can be turned back into tokens.
        /// The friendly names of the tokens are written into the target array.
        /// </summary>
        public static void GetDefinition(string definition, object[] NewDefinition)
        {
            // Makes sure that the buffer is of sufficient size
            if (NewDefinition.Length >= definition.Length / 2)
            {
                //  Define the tokens in the string.  Each are 2 chars and therefore absolutely needs to be separated out
                for (int iCounter = 0; iCounter < definition.Length; iCounter += 2)
                {
                    // Each two-character slice goes to slot iCounter / 2. For "010641FF", iCounter
                    // takes the values 0, 2, 4 and 6 and fills slots 0 to 3 with "01", "06", "41"
                    // and "FF". If the buffer is shorter than definition.Length / 2 (integer
                    // division), the size check above skips all the work without any error. The
                    // definition needs an even length: with an odd length the final Substring asks
                    // for two characters where only one remains, and the call throws.
                    NewDefinition[(iCounter / 2)] = definition.Substring(iCounter, 2);
                }

                // Changes the tokens into their string representations.
                for (int iCounter = 0; iCounter < NewDefinition.Length; iCounter++)
                {
                    // This second pass visits every slot of the buffer, including slots beyond
                    // definition.Length / 2 that the first pass did not write. A leftover
                    // two-character code there is converted too, and a null slot matches nothing.
                    // Each slot costs a full scan of the table.
                    foreach (individualToken indiTok in TokenAssociations)
                    {
                        // string.Equals with an object argument is true only for a string with the
                        // same characters under ordinal comparison. A slot holding a display name,
                        // a null or a code with no row therefore stays as it is. For example, "04"
                        // has no row, so the text "04" survives into the result.
                        if (indiTok.Token.Equals(NewDefinition[iCounter]))
                        {
                            // After this replacement the slot holds a display name, which never
                            // equals any two-character Token, so the rest of the scan finds no
                            // further match. When two rows share a code, the first row's name is
                            // the one kept. Continuing the example, "010641FF" becomes "Packet
                            // Start", "Packet Number + Toolface Type", "Inclination" and "End of
                            // Packet".
                            NewDefinition[iCounter] = indiTok.FriendlyName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This will test whether a friendly token is allowed to be moved or deleted by the user.  (Required fields that must stay in the binary).  Moves will cause significant problems if this field cannot be moved.
        /// </summary>
        public static bool FieldCannotBeMoved(string fieldName)
        {
            // Only the five rows of arrPermanentFields are consulted, not the main table. The
            // fixed names are "Packet Start", "Packet Number + Toolface Type", "Survey Sent", "End
            // Packet" and "End of Packet".
            foreach (individualToken individual in arrPermanentFields)
            {
                // == on two strings compares their contents ordinally, so case and spacing must
                // match exactly. A null fieldName equals no name and ends in false. Only
                // FriendlyName is read, so this table's bit counts and flags play no part in the
                // answer.
                if (individual.FriendlyName == fieldName)
                {
                    // Returns at the first hit. The five names in this table are all different, so
                    // at most one row can match.
                    return true;
                }
            }
            // Reached for every name outside the fixed list, including names with no row in either
            // table; all of those count as movable.
            return false;
        }

        /// <summary>
        /// Retrieves the tool tip associated with the selected packet.
        /// </summary>
        public static string GetToolTip(string packetName)
        {
            // Scans the main table in declaration order and stops at the first row whose display
            // name matches.
            foreach (individualToken individual in TokenAssociations)
            {
                // This is an ordinal, case-sensitive comparison, and a null packetName matches
                // nothing. Every row shown has a literal FriendlyName, so Equals is never called
                // on a null name.
                if (individual.FriendlyName.Equals(packetName))
                {
                    // When a name occurs in more than one row, as "Resistivity Phase" does, the
                    // first row's tooltip is returned.
                    return individual.ToolTip;
                }
            }
            // The empty result cannot be told apart from a row whose tooltip is empty. Every row
            // shown has a non-empty tooltip, so an empty result here always means the name was not
            // found.
            return "";  // Returns an empty string if the packet cannot be found.
        }
    }
}
