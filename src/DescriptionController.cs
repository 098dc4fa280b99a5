/*
 * Holds a fixed table of 30 level descriptions behind a singleton, read by 1-based level number
 * through getDescModel. Each row feeds RecommendationUIController, which compares the current
 * gun's zoom, stability and clip size against the row's recommendations and flags any stat that is
 * lower. In every row the first attempt score is twice the normal score, for example 60 and 120
 * for level 1. Most wanted scores are 0 for levels 1 to 15 and rise by 25 from 325 to 675 for
 * levels 16 to 30. The recommended zoom, stability and clip size values are all among the upgrade
 * values WeaponsController gives its four guns.
 */
using UnityEngine;

/// <summary>
/// The level descriptions: levels 1-15 are mission 1, levels 16-30 mission 2.
/// </summary>
public class DescriptionController : Singleton<DescriptionController> {

	public bool isCreated;

	//---heading, description, tip, recommended zoom, stability, clip size, normal score, first attempt score, most wanted score---//
	static readonly DescriptionModel[] levels = {
		new DescriptionModel("Level 1: Market Square", "A gunman walks into the market. Stop him before he reaches the crowd.", "Aim a little ahead of a walking target.", 31, 10, 5, 60, 120, 0),
		new DescriptionModel("Level 2: Bus Station", "A wanted man waits for his bus. Take him down.", "Shoot before he reaches the platform.", 31, 10, 5, 70, 140, 0),
		new DescriptionModel("Level 3: Old Bridge", "A smuggler crosses the bridge with a bag of guns.", "Wait until he stops to look around.", 31, 10, 6, 80, 160, 0),
		new DescriptionModel("Level 4: Harbour", "Armed men guard a boat at the pier.", "Headshots pay extra coins.", 31, 20, 6, 90, 180, 0),
		new DescriptionModel("Level 5: City Hall", "A bomber heads for the city hall steps.", "Stop the bomber before he reaches the steps.", 62, 20, 6, 100, 200, 0),
		new DescriptionModel("Level 6: Parking Lot", "A car thief walks between the cars.", "Civilians are not targets.", 62, 20, 8, 110, 220, 0),
		new DescriptionModel("Level 7: Rooftops", "A sniper of theirs hides on the roofs.", "Hit him when he stands up to fire.", 62, 30, 8, 120, 240, 0),
		new DescriptionModel("Level 8: Train Yard", "Gunmen wait for a train to load weapons.", "A steady gun makes long shots easier.", 93, 30, 8, 130, 260, 0),
		new DescriptionModel("Level 9: Stadium", "A hostage taker hides in the stands.", "Zoom in before you fire.", 93, 35, 8, 140, 280, 0),
		new DescriptionModel("Level 10: Embassy", "Guards of a warlord patrol the gate.", "Take the patrols one at a time.", 93, 35, 10, 150, 300, 0),
		new DescriptionModel("Level 11: Hotel", "A VIP is in danger at the hotel entrance.", "Protect the VIP at all costs.", 93, 50, 10, 160, 320, 0),
		new DescriptionModel("Level 12: Airport", "A courier tries to leave with a briefcase.", "Watch the briefcase, not the crowd.", 124, 50, 10, 170, 340, 0),
		new DescriptionModel("Level 13: Factory", "Terrorists hold the factory floor.", "A bigger clip saves reloads.", 124, 50, 12, 180, 360, 0),
		new DescriptionModel("Level 14: Docks at Night", "A boss meets his men at the docks.", "Upgrade your gun before this mission.", 124, 65, 12, 190, 380, 0),
		new DescriptionModel("Level 15: Tower", "The leader of the cell stands on the tower.", "One clean shot ends it.", 155, 65, 12, 200, 400, 0),
		new DescriptionModel("Most Wanted: The Driver", "The getaway driver of the bank job.", "He never leaves the car for long.", 62, 20, 6, 110, 220, 325),
		new DescriptionModel("Most Wanted: The Banker", "He pays for every attack in the city.", "Wait until he leaves the crowd.", 62, 20, 8, 120, 240, 350),
		new DescriptionModel("Most Wanted: The Courier", "He carries the cell's orders.", "Shoot before he passes the gate.", 62, 30, 8, 130, 260, 375),
		new DescriptionModel("Most Wanted: The Chemist", "He builds the bombs.", "A steady gun makes long shots easier.", 93, 30, 8, 140, 280, 400),
		new DescriptionModel("Most Wanted: The Forger", "He makes their papers.", "Zoom in before you fire.", 93, 35, 10, 150, 300, 425),
		new DescriptionModel("Most Wanted: The Recruiter", "He brings new men to the cell.", "Civilians are not targets.", 93, 50, 10, 160, 320, 450),
		new DescriptionModel("Most Wanted: The Guard", "He guards the safe house.", "Hit him when he stands up to fire.", 124, 50, 10, 170, 340, 475),
		new DescriptionModel("Most Wanted: The Pilot", "He flies their weapons in.", "Watch the runway.", 124, 50, 12, 180, 360, 500),
		new DescriptionModel("Most Wanted: The Spy", "He sells secrets to the cell.", "He looks around before he moves.", 124, 65, 12, 190, 380, 525),
		new DescriptionModel("Most Wanted: The Smuggler", "He runs the boats at night.", "Headshots pay extra coins.", 155, 65, 12, 200, 400, 550),
		new DescriptionModel("Most Wanted: The Hacker", "He breaks into the city's cameras.", "Stay hidden and wait.", 155, 65, 15, 210, 420, 575),
		new DescriptionModel("Most Wanted: The General", "He trains their fighters.", "A bigger clip saves reloads.", 155, 80, 15, 220, 440, 600),
		new DescriptionModel("Most Wanted: The Planner", "He plans every attack.", "Upgrade your gun before this mission.", 186, 80, 15, 230, 460, 625),
		new DescriptionModel("Most Wanted: The Second", "The leader's right hand.", "Take the guards first.", 186, 80, 15, 240, 480, 650),
		new DescriptionModel("Most Wanted: The Leader", "The head of the cell.", "One clean shot ends it.", 186, 80, 15, 250, 500, 675)
	};

	/// <summary>
	/// Example of the flag check this row feeds: level 4 recommends stability 20. A Gun0 never
	/// played before is set to its first value, stability 10, so is_stability_WarningAlert comes
	/// out true, and isPointerWarningShow with it.
	/// </summary>
	public DescriptionModel getDescModel(int level)
	{
		// The level is 1-based: level 1 reads levels[0] and level 16 reads levels[15], the first
		// Most Wanted row. Any level below 1 or above 30 makes the array access throw
		// IndexOutOfRangeException. RecommendationUIController passes
		// MissionController.selectedLevel as it stands, and Initialize sets that to 1 when no
		// mission is chosen.
		return levels[level - 1];
	}
}
