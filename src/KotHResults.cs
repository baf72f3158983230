/*
 * Keeps one player's running score and per-question results for a contest. The questionsAsked and
 * questionResults lists are kept in step, so a question index maps to the position of its result.
 * The KotH reference is excluded from serialization. After loading, finishDeserialization must
 * relink it, and each result to its question, before any answer is processed.
 */
using System;
using System.Collections.Generic;

namespace KotHBot {
	[Serializable()]
	public class KotHResults {

		[NonSerialized()]
		private KotH koth;
		private int currentScore;
		private int tiebreaker;
		private List<QuestionResults> questionResults;
		private List<int> questionsAsked;

		public KotHResults(KotH k) {
			koth = k;
			currentScore = 0;
			questionResults = new List<QuestionResults>();
			questionsAsked = new List<int>();
		}

		public KotH Koth { set { koth = value; } }
		public int CurrentScore { get { return currentScore; } set { currentScore = value; } }
		public int Tiebreaker { get { return tiebreaker; } set { tiebreaker = value; } }

		public void removeLastQuestionResult() {
			if (questionResults != null && questionResults.Count > 0) {
				questionResults.RemoveAt(questionResults.Count - 1);
				if (questionsAsked.Count > questionResults.Count) {
					questionsAsked.RemoveAt(questionsAsked.Count - 1);
				}
			}
		}

		/// <summary>
		/// Pairs questionsAsked with questionResults by position, so questionResults must hold at
		/// least as many entries as questionsAsked.
		/// </summary>
		public void finishDeserialization(KotH thekoth) {
			koth = thekoth;
			for (int i = 0; i < questionsAsked.Count; i++) {
				questionResults[i].finishDeserialization(koth.Questions[questionsAsked[i]]);
			}
		}

		public void addQuestionResult(int questionIndex) {
			addQuestionResult(questionIndex, null);
		}

		public void addQuestionResult(int questionIndex, QuestionResults qr) {
			// A repeated call for the same question adds another result but no second index, and
			// removeLastQuestionResult drops the index only with the last result that it pairs.
			if (questionsAsked.Count == 0 || questionsAsked[questionsAsked.Count - 1] != questionIndex) {
				questionsAsked.Add(questionIndex);
			}

			// A fresh result adds nothing to the score until finishUpQuestion. A supplied result
			// is already marked, so its total is added at once.
			if (qr == null) {
				questionResults.Add(new QuestionResults(koth.Questions[questionIndex]));
			} else {
				qr.finishDeserialization(koth.Questions[questionIndex]);
				questionResults.Add(qr);
				currentScore += qr.TotalScore;
			}
		}

		public int getQuestionScore(int directIndex) {
			return questionResults[directIndex].TotalScore;
		}

		/// <summary>
		/// With questionsAsked [3, 7], question 7 maps to position 1. An unasked question gives -1,
		/// and the list lookups below then throw.
		/// </summary>
		public int getDirectIndex(int questionIndex) {
			return questionsAsked.IndexOf(questionIndex);
		}

		public List<QuestionResults> QuestionResults { get { return questionResults; } }
		public List<int> QuestionsAsked { get { return questionsAsked; } }

		public bool isAnswerAllowed(int questionIndex) {
			return questionResults[getDirectIndex(questionIndex)].isAnswerAllowed();
		}

		public bool processAnswer(int questionIndex, string answer, bool selfrun) {
			return questionResults[getDirectIndex(questionIndex)].processAnswer(answer, selfrun);
		}

		public void finishUpQuestion(int questionIndex) {
			int directIndex = getDirectIndex(questionIndex);
			questionResults[directIndex].finalizeMarking();
			currentScore += questionResults[directIndex].TotalScore;
		}
	}
}
