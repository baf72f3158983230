/*
 * A serializable quiz definition: author, title, optional password, intro text, a list of
 * questions and the default properties for new questions. Each instance gets a random char key at
 * construction. encrypt and decrypt pass that key to Util for the four string fields and to every
 * question. Clone makes an independent copy of the question list and defaults, stamps a new save
 * time and keeps the same key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace KotHBot
{
    [Serializable()]
    public class KotH : ICloneable
    {
        private string madeBy;
        private string title;
        private bool isPassProtected;
        private string password;
        private string intro;
        private bool isChatStyle;
        private double versionMade;

        private List<Question> questions;

        private DateTime lastSavedTime;

        /// <summary>
        /// Assigned only in the constructor, so decrypt always uses the same key as encrypt,
        /// including on clones, which copy it.
        /// </summary>
        private char encryptionKey;

        private QuestionProperties defaults;

        public KotH()
        {
            isPassProtected = false;
            questions = new List<Question>();
            defaults = new QuestionProperties();
            defaults.Time = 30;
            defaults.PointsPerIncorrectAnswer = 0;
            defaults.AutoMark = true;
            defaults.DefaultPointsPerAnswer = 1;
            defaults.AllowChat = true;
            defaults.AllowInfinite = false;
            defaults.AllowNegative = false;
            defaults.NumAnswersRequired = 1;
            defaults.BonusPoints = 0;

            VersionMade = MainWindow.VERSION_NUMBER;
            madeBy = "The Elite";
            title = "Default Title";
            intro = "";
            password = "";
            isChatStyle = false;

            byte[] randomBytes = new byte[4];
            using (RNGCryptoServiceProvider r = new RNGCryptoServiceProvider())
            {
                r.GetBytes(randomBytes);
            }
            // Reduces the random 32-bit value to a char code from 1000 to 9999. For example, 12345
            // % 9000 = 3345, giving 4345.
            encryptionKey = (char)(1000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 9000));
        }

        /// <summary>
        /// Changes the stored strings in place. The flags, version and save time are left as they
        /// are.
        /// </summary>
        public void encrypt()
        {
            madeBy = Util.encryptString(madeBy, encryptionKey);
            title = Util.encryptString(title, encryptionKey);
            password = Util.encryptString(password, encryptionKey);
            intro = Util.encryptString(intro, encryptionKey);
            foreach (Question q in questions)
            {
                q.encrypt(encryptionKey);
            }
        }

        public void decrypt()
        {
            madeBy = Util.decryptString(madeBy, encryptionKey);
            title = Util.decryptString(title, encryptionKey);
            password = Util.decryptString(password, encryptionKey);
            intro = Util.decryptString(intro, encryptionKey);
            foreach (Question q in questions)
            {
                q.decrypt(encryptionKey);
            }
        }

        public object Clone()
        {
            // MemberwiseClone copies the flags, version and key. The list and defaults are
            // replaced below, so the clone's questions can be edited without touching this
            // instance.
            KotH newK = (KotH)this.MemberwiseClone();
            // A null string set through a property makes these Clone calls throw
            // NullReferenceException.
            newK.madeBy = (string)madeBy.Clone();
            newK.title = (string)title.Clone();
            newK.password = (string)password.Clone();
            newK.intro = (string)intro.Clone();
            newK.lastSavedTime = DateTime.Now;
            newK.questions = new List<Question>();
            foreach (Question q in questions)
            {
                newK.questions.Add((Question)q.Clone());
            }
            newK.defaults = (QuestionProperties)defaults.Clone();
            return newK;
        }

        public string MadeBy
        {
            get { return madeBy; }
            set { madeBy = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public DateTime LastSavedTime
        {
            get { return lastSavedTime; }
            set { lastSavedTime = value; }
        }

        public double VersionMade
        {
            get { return versionMade; }
            set { versionMade = value; }
        }

        public bool IsPassProtected
        {
            get { return isPassProtected; }
            set { isPassProtected = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string Intro
        {
            get { return intro; }
            set { intro = value; }
        }

        public List<Question> Questions
        {
            get { return questions; }
            set { questions = value; }
        }

        public QuestionProperties Defaults
        {
            get { return defaults; }
            set { defaults = value; }
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive match on QuestionNumberString. Returns the
        /// first match, or -1 if none is found.
        /// </summary>
        public int getQuestionIndex(string qString)
        {
            for (int a = 0; a < questions.Count; a++)
            {
                if (questions[a].Properties.QuestionNumberString.Equals(qString))
                {
                    return a;
                }
            }
            return -1;
        }
    }
}
