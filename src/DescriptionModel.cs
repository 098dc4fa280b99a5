/// <summary>
/// One level's texts, recommended gun stats and rewards.
/// </summary>
public class DescriptionModel {

	public string heading;
	public string desc;
	public string title;
	public string tip;
	public string motivated_messages;
	public int zoom_recommended;
	public int stability_recommended;
	public int clipsize_recommended;
	public int normal_score;
	public int first_attempt_score;
	public int most_wanted_score;

	public DescriptionModel(string heading, string desc, string tip, int zoom, int stability, int clipsize, int normal, int firstAttempt, int mostWanted)
	{
		this.heading = heading;
		this.desc = desc;
		// title starts as a copy of heading, so the two are equal for every row of the table.
		title = heading;
		this.tip = tip;
		// Every level gets the same message, since the constructor takes no argument for it.
		motivated_messages = "Well done, sniper!";
		zoom_recommended = zoom;
		stability_recommended = stability;
		clipsize_recommended = clipsize;
		normal_score = normal;
		first_attempt_score = firstAttempt;
		// Levels 1 to 15 are built with a most wanted score of 0.
		most_wanted_score = mostWanted;
	}
}
