// Stand-in for the leaderboard service, on the ads object: it keeps the best score submitted with
// submit_scores and prints the board on show_leads.
using UnityEngine;

public class leaderboard : MonoBehaviour
{
	int best_score;

	void submit_scores(int score)
	{
		if (score > best_score)
			best_score = score;
		print("Leaderboard: score " + score + " submitted");
	}

	void show_leads()
	{
		print("Leaderboard: best kills " + best_score);
	}
}
