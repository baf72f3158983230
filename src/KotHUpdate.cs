using System;
using System.Collections.Generic;
using System.Linq;

namespace KotHBot
{
    [Serializable]
    public class KotHUpdate
    {
        /// <summary>
        /// The questions to update: (The client is showing questions by question numbers such as 2.1, 2.3, (not 2.2)
        /// and this list has the questions that should replace the questions and their bonuses if necessary when a new
        /// question is added for the root questions (remember, only root questions matter, the rest happen afterwards,
        /// they are non deterministic so the library has to record them for the users, it is always up to date with the host).
        /// 
        /// So 2.1, bonuses, and 2.3 bonuses are the points in the question that are replaced.
        /// 
        /// Not guaranteed to be non-empty (can be added to the end)
        /// </summary>
        public List<Question> updated;

        /// <summary>
        /// These are the indices in the KotH that were updated with a new question. For instance, if you have 
        /// 2.1, 2.2, B2.1, B2.2, 2.3, B2.3 (4 questions added after 2.2), and then you adda  question after 2.3,
        /// the new question's position are 2.1 and 2.2, so that just means that the index these questions should replace is 3. 
        /// 
        /// One thing-- if the latest question's password/question num are different it's the server
        /// and they are updating. You just reset those values to be the last KotH question's.
        /// 
        /// This value is guaranteed to be non-empty.
        /// </summary>
        public List<int> updatedIndices;

        /// <summary>
        /// All the new question(s) that were added at the end (e.g. if 3.1 and 3.2 were added, all their bonuses are appended to this
        /// list and the user has to change his 3.1 and 3.2 bonus headers to be 4.1 and 4.2. The bonuses inside are the same of what would
        /// be updated from his X.Y, so this is stated in tautalogies regarding how it is coded.
        /// 
        /// Not guaranteed to be non-empty. (Can be added to start)
        /// </summary>
        public List<Question> addToEnd;

        /// <summary>
        /// Creates an empty update.
        /// </summary>
        public KotHUpdate()
        {
            updated = null;
            addToEnd = null;
            updatedIndices = null;
        }

        public KotHUpdate(List<Question> toUpdate, List<int> indices, List<Question> toAdd)
        {
            updated = toUpdate;
            updatedIndices = indices;
            addToEnd = toAdd;
        }
    }
}
