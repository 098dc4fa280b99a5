/*
 * Links the game to Google Play Games for sign-in, leaderboard scores and achievements. Awake
 * activates the platform once per run through the static once_called flag. Start signs in unless
 * an earlier instance already has, then creates any missing PlayerPrefs keys. After a successful
 * sign-in, achievements whose ach_unlocked_ key holds 1 are reported at 100 percent. On success
 * that key becomes 2, so each achievement is reported once.
 */
using  UnityEngine ;
using  UnityEngine.SocialPlatforms ;
using GooglePlayGames ;

public class leaderboard_implementation : MonoBehaviour
{
	private static bool is_login;
	private static bool test_flag;
	public string[] achievments;
	public static bool once_called = false;
	
	void Awake()
	{
		if(!once_called)
		{
		once_called =true;
		PlayGamesPlatform.Activate();
		}
	}
	
	void Start()
	{
		if(!is_login)
		{
		print("login has been called");
		login_user();
		}
		set_playerprefs();
	}
	
	public void login_user()
	{
		// The callback arrives later; until it reports success is_login stays false, so a show
		// call in the meantime starts another sign-in.
		Social.localUser.Authenticate((bool success)=>
		{
			if(success)
			{
				is_login =true;
				check_ach();
			}
			else
			{
				is_login =false;
			}
		});
	}
	
	public void submit_scores(int score)
	{
		Social.ReportScore (score, "YOUR_LEADERBOARD_ID", (bool   success) =>
		                           {
			if (success)
			{
				test_flag =true;
			}
		});
	}
	
	public void show_leads()
	{
		// Without a signed-in user no screen opens; the click only starts sign-in.
		if(is_login)
		{ 
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		
		}
		else
		{
		login_user();
		}
	}
	
	public void show_ach()
	{
		if(is_login)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
		login_user();
		}
	}
	
	public void unlock_ach(int no)
	{
		Social.ReportProgress (achievments [no], 100.0, (bool   success) =>
		                        {
			if (success)
			{
				PlayerPrefs.SetInt("ach_unlocked_"+no, 2);
				Social.ShowAchievementsUI();
			}
		});
	}
	
	public void set_playerprefs()
	{
		// Only missing keys are written, so saved progress is kept; an empty achievments array
		// leaves only cons_clear to create.
		for(int i =0 ; i<achievments.Length ; i++)
		{
			if(!PlayerPrefs.HasKey("ach_"+i))
			{
				PlayerPrefs.SetInt("ach_"+i, 0);
			}
		}
		
		for(int i =0 ; i<achievments.Length ; i++)
		{
			if(!PlayerPrefs.HasKey("ach_unlocked_"+i))
			{
				PlayerPrefs.SetInt("ach_unlocked_"+i, 0);
			}
		}
		
		if(!PlayerPrefs.HasKey("cons_clear"))
		{
			PlayerPrefs.SetInt("cons_clear",0 );
		}
	}
	
	public void check_ach()
	{
		for(int i =0 ; i<achievments.Length ; i++)
		{
			if(PlayerPrefs.GetInt("ach_unlocked_"+i) == 1)
			{ 
				unlock_ach(i);
			}
		}
	}
}
