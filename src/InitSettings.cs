/*
 * Keeps the program's saved user preferences as one shared instance: timestamp placement, font
 * size, last connection details, window positions and sizes, panel and column widths, and two beep
 * toggles. GetSingle calls init, which creates the instance lazily. It first tries loadFromFile
 * and uses the private constructor's defaults only when loading fails. saveToFile writes a version
 * number as a binary double, then the DataContractSerializer form of the shared instance, and
 * loadFromFile reads them back in that same order. reset swaps in defaults without touching the
 * file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Net.Sockets;
using ALAZ.SystemEx;
using ALAZ.SystemEx.NetEx;

namespace KotHBot
{
    /// <summary>
    /// With [Serializable] and no data contract attributes, DataContractSerializer stores every
    /// field, private ones included, so renaming or removing a field changes the saved format.
    /// </summary>
    [Serializable]
    public class InitSettings
    {
        public enum TimestampSetting { AfterName, BeforeName, None };

        public enum FontSetting { Normal, Larger, Largest };

        TimestampSetting timestamp;
        FontSetting font;        
        string lastIPused, lastNameUsed;
        int lastPortUsed;
        int lobbyX, lobbyY, lobbyW, lobbyH;
        int answerX, answerY, answerW, answerH;
        int responseHeight, leaderboardHeight, panelWidth;
        int questionColWidth, textColWidth,scoreColWidth;
        bool beep10, beep5;
        
        /// <summary>
        /// Private, so new instances come only from init, reset or deserialization; ReadObject does
        /// not run this constructor, so these defaults apply only to fresh instances.
        /// </summary>
        private InitSettings()
        {
            timestamp = InitSettings.TimestampSetting.AfterName;
            lastIPused = "";
            lastPortUsed = 13370;
            lastNameUsed = "";
            // The eight lobby and answer coordinates start at -1, while the three column widths
            // keep the int default of 0.
            lobbyX = lobbyY = lobbyH = lobbyW = answerX = answerY = answerH = answerW = -1;
            responseHeight = 285;
            leaderboardHeight = 305;
            panelWidth = 280;
            beep10 = beep5 = true;
            font = InitSettings.FontSetting.Normal;
        }

        /// <summary>
        /// Shared instance; it stays null until init or reset assigns it.
        /// </summary>
        static InitSettings single = null;

        public static InitSettings GetSingle()
        {
            init();
            return single;
        }

        public static void init()
        {
            // Loading happens only on the first call; later calls reuse the cached instance, even
            // if the file changes afterwards.
            if(single == null)
            {
                // On success loadFromFile has already assigned single itself; on failure single is
                // still null, because the assignment is its last step, so defaults are used.
                if(!InitSettings.loadFromFile())
                    single = new InitSettings();
            }       
        }

        /// <summary>
        /// Replaces the instance in memory only; the file keeps the old values until saveToFile
        /// runs.
        /// </summary>
        public static void reset()
        {
            single = new InitSettings();
        }

        /// <summary>
        /// This and the other properties are plain pass-throughs with no range checks, so callers
        /// must supply sensible sizes and positions.
        /// </summary>
        public bool Beep10
        {
            get
            {
                return beep10;
            }
            set
            {
                beep10 = value;
            }
        }

        public bool Beep5
        {
            get
            {
                return beep5;
            }
            set
            {
                beep5 = value;
            }
        }

        public TimestampSetting Timestamp
        {
            get
            {
                return timestamp;
            }
            set
            {
                timestamp = value;
            }
        }

        public FontSetting Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        /// <summary>
        /// The column widths read 0 on a fresh instance until something sets them.
        /// </summary>
        public int QuestionColWidth
        {
            get
            {
                return questionColWidth; 
            }
            
            set
            {
               questionColWidth = value;
            }
        }

        public int TextColWidth
        {
            get
            {
                return textColWidth;
            }

            set
            {
                textColWidth = value;
            }
        }

        public int ScoreColWidth
        {
            get
            {
                return scoreColWidth;
            }

            set
            {
                scoreColWidth = value;
            }
        }

        public int ResponseHeight
        {
            get
            {
                return responseHeight;
            }

            set
            {
                responseHeight = value;
            }
        }

        public int LeaderboardHeight
        {
            get
            {
                return leaderboardHeight;
            }

            set
            {
                leaderboardHeight = value;
            }
        }

        public int PanelWidth
        {
            get
            {
                return panelWidth;
            }

            set
            {
                panelWidth = value;
            }
        }

        public string LastIPUsed
        {
            get
            {
                return lastIPused;
            }
            set
            {
                lastIPused = value;
            }
        }

        public int LastPortUsed
        {
            get
            {
                return lastPortUsed;
            }
            set
            {
                lastPortUsed = value;
            }
        }

        public string LastNameUsed
        {
            get
            {
                return lastNameUsed;
            }
            set
            {
                lastNameUsed = value;
            }
        }

        /// <summary>
        /// The lobby and answer values read -1 on a fresh instance until a caller stores real
        /// bounds.
        /// </summary>
        public int LobbyX
        {
            get
            {
                return lobbyX;
            }

            set
            {
                lobbyX = value;
            }
        }

        public int LobbyY
        {
            get
            {
                return lobbyY;
            }

            set
            {
                lobbyY = value;
            }
        }

        public int LobbyW
        {
            get
            {
                return lobbyW;
            }

            set
            {
                lobbyW = value;
            }
        }

        public int LobbyH
        {
            get
            {
                return lobbyH;
            }

            set
            {
                lobbyH = value;
            }
        }

        public int AnswerX
        {
            get
            {
                return answerX;
            }

            set
            {
                answerX = value;
            }
        }

        public int AnswerY
        {
            get
            {
                return answerY;
            }

            set
            {
                answerY = value;
            }
        }

        public int AnswerW
        {
            get
            {
                return answerW;
            }

            set
            {
                answerW = value;
            }
        }

        public int AnswerH
        {
            get
            {
                return answerH;
            }

            set
            {
                answerH = value;
            }
        }

        public static bool loadFromFile()
        {
            Stream stream = null;
            bool ret = true;
            try
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(InitSettings));
                stream = new FileStream(MainWindow.settingsFilename,
                                                  FileMode.Open);
                // Reads the 8-byte prefix that saveToFile writes; the reader is left open because
                // closing it would close the stream before the serializer reads.
                double version = new BinaryReader(stream).ReadDouble();
                // For example, a file written with version 1.2 and read by a program whose
                // VERSION_NUMBER is 1.1 gives 1.2 > 1.1, so it returns false and defaults are used
                // instead.
                if(version > MainWindow.VERSION_NUMBER)
                {
                    ret = false;
                }
                else
                {

                    // The serializer continues from just after the 8-byte version prefix.
                    single = (InitSettings)serializer.ReadObject(stream);
                }


            }
            catch
            {
                // Any exception, such as a missing file, truncated data or malformed XML, leaves
                // single unchanged and reports failure.
                ret = false;
            }
            finally
            {
                // Closing here runs on every path, so the file handle is released whether loading
                // succeeded or not.
                if (stream != null)
                    stream.Close();
            }
            return ret;

        }

        public static void saveToFile()
        {
            Stream stream = null;
            try
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(InitSettings));
                // FileMode.Create truncates an existing file before anything is written.
                stream = new FileStream(MainWindow.settingsFilename,
                                                         FileMode.Create);
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(MainWindow.VERSION_NUMBER);
                // Flushing pushes the version bytes into the stream first, so the file always
                // begins with the prefix that loadFromFile expects.
                writer.Flush();
                // Any exception from here or from opening the file is discarded by the empty
                // catch, and the caller gets no result to check.
                serializer.WriteObject(stream, single);
            }
            catch
            {

            }
            finally
            {
                // The writer is not closed separately; closing the stream releases the file.
                if (stream != null)
                    stream.Close();
            }
        }

        
    }
}
