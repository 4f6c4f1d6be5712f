/*
 * Tracks tiered achievement progress and keeps it in PlayerPrefs. Game code queues event titles
 * with AddObject, then CheckAchievement walks the queue. Counted titles go to AddAchievement and
 * level-win titles go to AddAchievementWinMode, and afterwards the queue is emptied and the stored
 * level reset. Start fills achieList once with several tiers per title, each with its own
 * maxNumber and coinReward, and loads every tier's currentNumber from the PlayerPrefs key equal to
 * its title, so tiers of one title share one saved count. Claimed tiers are flagged separately
 * through SetPassedAchievement and IsPassed, and ResetAchievement deletes both kinds of key.
 */
using System.Linq;
using System.Collections.Generic;
using Torronor;
using UnityEngine;

public class AchivementManager : SingletonGame<AchivementManager>
{
		/// <summary>
		/// Each title key is decoded once when the class is initialised. CheckAchievement and
		/// GetDescription match queued titles against these fields by string equality, so a tier
		/// whose title equals none of these fields is never counted.
		/// </summary>
		public static string Infantry	=	EncryptManager.decode("HxtIFQYdXBg=");
		public static string AirUnits	=	EncryptManager.decode("FxxcKx0HRxUd");
		public static string Tanks		=	EncryptManager.decode("AhRAHxs=");
		public static string AirBalloons	=	EncryptManager.decode("FxxcKwoIQg0BBxgG");
		public static string Jeeps		=	EncryptManager.decode("HBBLBBs=");
		public static string Motorcycles	=	EncryptManager.decode("GxpaGxoKVwICDQU=");
		public static string Objects	=	EncryptManager.decode("GRdEEQsdXQ==");
		public static string BuyTowers	=	EncryptManager.decode("FABXKxwGWQQcGw==");	
		public static string WinLevelEasy	=	EncryptManager.decode("ARxAKwQMWAQCNxMUXQ0=");
		public static string WinLevelNormal	=	EncryptManager.decode("ARxAKwQMWAQCNxsQSh0dBA==");
		public static string WinLevelHard	=	EncryptManager.decode("ARxAKwQMWAQCNx4UXBA=");
		public static string GetDefeat	=	EncryptManager.decode("ERBaKwwMSAQPHA==");
		public static string GetVictory	=	EncryptManager.decode("ERBaKx4ATRUBGg8=");
		public static string PassWave	=	EncryptManager.decode("BhRdBzceTxcL");
		public static string EquipTesla	=	EncryptManager.decode("EwRbHRg2WgQdBBc=");
		public static string EquipLaser	=	EncryptManager.decode("EwRbHRg2QgAdDQQ=");
		public static string InviteFacebook	=	EncryptManager.decode("HxtYHRwMcQcPCxMXQRsD");
		public static string AirStrike	=	EncryptManager.decode("FxxcKxsdXAgFDQ==");
		public static string Robot		=	EncryptManager.decode("BBpMGxw=");
		/// <summary>
		/// Level attached to the current batch by AddObject(title, level). Only
		/// AddAchievementWinMode reads it, and ClearObjectList resets it to 0.
		/// </summary>
		private int level;
		/// <summary>
		/// Public and filled by Start only when it is empty, so entries assigned before Start
		/// replace the built-in table; Start still loads their counts.
		/// </summary>
		public List<AchivementGame> achieList = new List<AchivementGame>(); 
		/// <summary>
		/// Titles queued since the last CheckAchievement or ClearObjectList. Duplicates are kept,
		/// so queuing one title twice counts it twice.
		/// </summary>
		private List<string> objList = new List<string>();
		void Start ()
		{
				// Tiers of one title are listed in ascending maxNumber. The first tier of each
				// title sets no id, and later tiers set 1, 2, 3; together with the title, this id
				// forms the passed-flag key.
				if(achieList.Count ==0){
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("HxtIFQYdXBg="), maxNumber=100, coinReward=500,	aGoogleGame="ACHIEVEMENT_ID_01"});
						achieList.Add(new AchivementGame{ id =1, title=EncryptManager.decode("HxtIFQYdXBg="), maxNumber=1000, coinReward=2000,aGoogleGame="ACHIEVEMENT_ID_02"});
						achieList.Add(new AchivementGame{ id =2, title=EncryptManager.decode("HxtIFQYdXBg="), maxNumber=10000, coinReward=6000,aGoogleGame="ACHIEVEMENT_ID_03"});
						achieList.Add(new AchivementGame{ id =3, title=EncryptManager.decode("HxtIFQYdXBg="), maxNumber=100000, coinReward=20000,aGoogleGame="ACHIEVEMENT_ID_04"});
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("FxxcKx0HRxUd"), maxNumber=100, coinReward=1000,aGoogleGame="ACHIEVEMENT_ID_05"});				
						achieList.Add(new AchivementGame{ id =1, title=EncryptManager.decode("FxxcKx0HRxUd"), maxNumber=1000, coinReward=4000,aGoogleGame="ACHIEVEMENT_ID_06"});	
						achieList.Add(new AchivementGame{ id =2, title=EncryptManager.decode("FxxcKx0HRxUd"), maxNumber=10000, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_07"});	
						achieList.Add(new AchivementGame{ id =3, title=EncryptManager.decode("FxxcKx0HRxUd"), maxNumber=100000, coinReward=30000,aGoogleGame="ACHIEVEMENT_ID_08"});
						
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("AhRAHxs="), maxNumber=50, coinReward=2000,aGoogleGame="ACHIEVEMENT_ID_09"});				
						achieList.Add(new AchivementGame{ id =1, title=EncryptManager.decode("AhRAHxs="), maxNumber=500, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_10"});	
						
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("FxxcKwoIQg0BBxgG"), maxNumber=200, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_11"});

						achieList.Add(new AchivementGame{ title=EncryptManager.decode("HBBLBBs="), maxNumber=1000, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_12"});	
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("GxpaGxoKVwICDQU="), maxNumber=1000, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_13"});

						achieList.Add(new AchivementGame{ title=EncryptManager.decode("GRdEEQsdXQ=="), maxNumber=1000000, coinReward=50000,aGoogleGame="ACHIEVEMENT_ID_14"});

						achieList.Add(new AchivementGame{ title=EncryptManager.decode("FABXKxwGWQQcGw=="), maxNumber=2, coinReward=1000,aGoogleGame="ACHIEVEMENT_ID_15"});
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("FABXKxwGWQQcGw=="), maxNumber=5, coinReward=3000,aGoogleGame="ACHIEVEMENT_ID_16"});
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("FABXKxwGWQQcGw=="), maxNumber=10, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_17"});

				
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("ARxAKwQMWAQCNxMUXQ0="), maxNumber=10, coinReward=2000,aGoogleGame="ACHIEVEMENT_ID_18"});	
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("ARxAKwQMWAQCNxMUXQ0="), maxNumber=20, coinReward=4000,aGoogleGame="ACHIEVEMENT_ID_19"});	
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("ARxAKwQMWAQCNxMUXQ0="), maxNumber=30, coinReward=8000,aGoogleGame="ACHIEVEMENT_ID_20"});	
						achieList.Add(new AchivementGame{ id=3, title=EncryptManager.decode("ARxAKwQMWAQCNxMUXQ0="), maxNumber=40, coinReward=15000,aGoogleGame="ACHIEVEMENT_ID_21"});	
						
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("ARxAKwQMWAQCNxsQSh0dBA=="), maxNumber=10, coinReward=3000,aGoogleGame="ACHIEVEMENT_ID_22"});	
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("ARxAKwQMWAQCNxsQSh0dBA=="), maxNumber=20, coinReward=6000,aGoogleGame="ACHIEVEMENT_ID_23"});	
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("ARxAKwQMWAQCNxsQSh0dBA=="), maxNumber=30, coinReward=12000,aGoogleGame="ACHIEVEMENT_ID_24"});	
						achieList.Add(new AchivementGame{ id=3, title=EncryptManager.decode("ARxAKwQMWAQCNxsQSh0dBA=="), maxNumber=40, coinReward=25000,aGoogleGame="ACHIEVEMENT_ID_25"});
						
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("ARxAKwQMWAQCNx4UXBA="), maxNumber=10, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_26"});	
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("ARxAKwQMWAQCNx4UXBA="), maxNumber=20, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_27"});	
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("ARxAKwQMWAQCNx4UXBA="), maxNumber=30, coinReward=20000,aGoogleGame="ACHIEVEMENT_ID_28"});	
						achieList.Add(new AchivementGame{ id=3, title=EncryptManager.decode("ARxAKwQMWAQCNx4UXBA="), maxNumber=40, coinReward=40000,aGoogleGame="ACHIEVEMENT_ID_29"});	
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("ERBaKwwMSAQPHA=="), maxNumber=10, coinReward=500,aGoogleGame="ACHIEVEMENT_ID_30"});	
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("ERBaKwwMSAQPHA=="), maxNumber=100, coinReward=2000,aGoogleGame="ACHIEVEMENT_ID_31"});	
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("ERBaKwwMSAQPHA=="), maxNumber=1000, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_32"});	
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("ERBaKx4ATRUBGg8="), maxNumber=20, coinReward=2000,aGoogleGame="ACHIEVEMENT_ID_33"});	
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("ERBaKx4ATRUBGg8="), maxNumber=100, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_34"});	
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("ERBaKx4ATRUBGg8="), maxNumber=500, coinReward=20000,aGoogleGame="ACHIEVEMENT_ID_35"});	
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("BhRdBzceTxcL"), maxNumber=300, coinReward=2000,aGoogleGame="ACHIEVEMENT_ID_36"});	
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("BhRdBzceTxcL"), maxNumber=1000, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_37"});
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("BhRdBzceTxcL"), maxNumber=5000, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_38"});
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("EwRbHRg2WgQdBBc="), maxNumber=1, coinReward=1000,aGoogleGame="ACHIEVEMENT_ID_39"});
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("EwRbHRg2QgAdDQQ="), maxNumber=1, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_40"});
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("HxtYHRwMcQcPCxMXQRsD"), maxNumber=10, coinReward=2000,aGoogleGame="ACHIEVEMENT_ID_41"});				
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("HxtYHRwMcQcPCxMXQRsD"), maxNumber=100, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_42"});	
						achieList.Add(new AchivementGame{ title=EncryptManager.decode("FxxcKxsdXAgFDQ=="), maxNumber=10, coinReward=1000,aGoogleGame="ACHIEVEMENT_ID_43"});	
						achieList.Add(new AchivementGame{ id=1, title=EncryptManager.decode("FxxcKxsdXAgFDQ=="), maxNumber=100, coinReward=5000,aGoogleGame="ACHIEVEMENT_ID_44"});
						achieList.Add(new AchivementGame{ id=2, title=EncryptManager.decode("FxxcKxsdXAgFDQ=="), maxNumber=1000, coinReward=20000,aGoogleGame="ACHIEVEMENT_ID_45"});

						achieList.Add(new AchivementGame{ title=EncryptManager.decode("BBpMGxw="), maxNumber=20, coinReward=3000,aGoogleGame="ACHIEVEMENT_ID_46"});
						achieList.Add(new AchivementGame{ id =1,title=EncryptManager.decode("BBpMGxw="), maxNumber=100, coinReward=10000,aGoogleGame="ACHIEVEMENT_ID_47"});


				}
				// All tiers of a title read the same key, so they start with equal counts; a key
				// that was never saved reads as 0.
				foreach(AchivementGame achievement in achieList)
				{
						achievement.currentNumber = PlayerPrefs.GetInt(achievement.title);
				}
		}

		/// <summary>
		/// Adds one to every tier of the title still below its maxNumber and saves after each step
		/// under the shared title key. Because tiers run in ascending maxNumber, the last save
		/// comes from the highest unfinished tier. For example, tiers of 100 and 1000 both loaded
		/// at 100 end at 100 and 101, and 101 is stored. Once every tier is full, nothing changes.
		/// </summary>
		private void AddAchievement(string title)
		{
				List<AchivementGame> listAchievement = achieList.Where(d=>d.title==title).ToList();
				foreach(AchivementGame achievement in listAchievement)
				{
					// A lower tier that reloads a count above its own maxNumber, such as 101
					// against 100, is also skipped here.
					if(achievement.currentNumber < achievement.maxNumber)
					{
						achievement.currentNumber++;
						SaveAchievement(title, achievement.currentNumber);
					}
				}
		}

		/// <summary>
		/// Works like AddAchievement, but a tier also needs level above its count. A win therefore
		/// adds at most one and counts only when the level beats the progress so far: count 3 with
		/// level 5 gives 4, while level 3 leaves it at 3.
		/// </summary>
		private void AddAchievementWinMode(string title)
		{
			List<AchivementGame> listAchievement = achieList.Where(d=>d.title==title).ToList();
			foreach(AchivementGame achievement in listAchievement)
			{
				// level is the value from the last AddObject call with a level in this batch; with
				// none it is 0, which blocks any win increment.
				if(achievement.currentNumber < achievement.maxNumber && level > achievement.currentNumber)
				{
					// The saved value is the last tier's count, as in AddAchievement.
					achievement.currentNumber++;
					SaveAchievement(title, achievement.currentNumber);
				}
			}
		}	

		/// <summary>
		/// Processes the queue in order and skips titles that match no known field without any
		/// signal. The queue and level are cleared afterwards even when nothing matched.
		/// </summary>
		public void CheckAchievement()
		{
				foreach(string title in objList)
				{
					if(title == Infantry || title ==AirBalloons || title == AirUnits
						|| title == Tanks || title == Jeeps || title == Motorcycles
						|| title == Objects || title == BuyTowers
						|| title ==	GetDefeat || title == GetVictory || title ==PassWave || title ==EquipTesla 
						|| title ==EquipLaser || title ==InviteFacebook || title ==AirStrike || title ==Robot)
						AddAchievement(title);
					else if(title==WinLevelEasy || title == WinLevelNormal || title == WinLevelHard)
						AddAchievementWinMode(title);
				}
				ClearObjectList();
		}
		
		/// <summary>
		/// Maps a title field to its decoded description text through a chain of equality checks;
		/// an unknown title gives an empty string.
		/// </summary>
		public string GetDescription(string title)
		{
			if(title == Infantry)
				return EncryptManager.decode("PRxCGEgySFgIDkIUcy8aNHVMM0gfG0gVBh1cCAsb");
			if(title ==AirBalloons)
				return EncryptManager.decode("MhBdABoGV0E1Dk8TSEAJNHUTMzNbKA4WCQVCDgEGBQ==");
			if(title == AirUnits)
				return EncryptManager.decode("MhBdABoGV0E1Dk8TSEAJNHUTMzNbKA4VARsOFAABAgY=");
			if(title == Tanks)
				return EncryptManager.decode("MhBdABoGV0E1Dk8TSEAJNHUTMzNbKA4ACQdFEg==");
			if(title == Jeeps)
				return EncryptManager.decode("MhBdABoGV0E1Dk8TSEAJNHUTMzNbKA4eDQxeEg==");
			if(title == Motorcycles)
				return EncryptManager.decode("MhBdABoGV0E1Dk8TSEAJNHUTMzNbKA4ZBx1BEw0RFRlLBw==");
			if(title == Objects)
				return EncryptManager.decode("MhBdABoGV0E1Dk8TSEAJNHUTMzNbKA4RBgxDCAsb");
			if(title == BuyTowers)
				return EncryptManager.decode("NABXVDMPFwcIXBcodQY1MgM8ThwZAksGGw==");
			if(title == WinLevelEasy)
				return EncryptManager.decode("IRxAVDMPFwcIXBcodQY1MgM8TgQTA0sYG0lBD04NFwZX");
			if(title == WinLevelNormal)
				return EncryptManager.decode("IRxAVDMPFwcIXBcodQY1MgM8TgQTA0sYG0lBD04FExFHAQU=");
			if(title == WinLevelHard)
				return EncryptManager.decode("IRxAVDMPFwcIXBcodQY1MgM8TgQTA0sYG0lBD04AFwdK");
			if(title == GetDefeat)
				return EncryptManager.decode("MRBaVAwMSAQPHFYuSE0ODxoAMzMEKHVZNUlaCAMNBQ==");
			if(title == GetVictory)
				return EncryptManager.decode("MRBaVB4ATRUBGg9VdRJRD0hVDzUtB3MvRTQOFQcFEwY=");
			if(title == PassWave)
				return EncryptManager.decode("JhRdB0gySFgIDkIUcy8aNHVMM0gBFFgRGw==");
			if(title == EquipTesla)
				return EncryptManager.decode("MwRbHRhJWgQdBBdVWhsfDFw=");
			if(title == EquipLaser)
				return EncryptManager.decode("MwRbHRhJQgAdDQRVWhsfDFw=");
			if(title == InviteFacebook)
				return EncryptManager.decode("PxtYHRwMDicPCxMXQRsDSXUHVw4QQU8pMxtzOkM1VgFHGQ0a");
			if(title == AirStrike)
				return EncryptManager.decode("IwZLVCkAXDIaGh8eS1QzDxcHCFwXKHUGNTIDPE4cHxhLBw==");
			if(title == Robot)
				return EncryptManager.decode("PRxCGEgySFgIDkIUcy8aNHVMM0gkGkwbHBo=");
			return string.Empty;
		}
		
		/// <summary>
		/// Queues a title without touching level, so a win title queued this way counts only if
		/// another call in the same batch set a level.
		/// </summary>
		public void AddObject(string title)
		{
				objList.Add(title);
		}
		/// <summary>
		/// Queues an event without counting it; progress changes only on CheckAchievement. Each
		/// call with a level overwrites level, so mixed events in one batch share the last level.
		/// </summary>
		public void AddObject(string title, int level)
		{
				this.level = level;
				objList.Add(title);
		}
		/// <summary>
		/// Processes at once, so any titles already queued by earlier AddObject calls are counted
		/// in the same pass.
		/// </summary>
		public void AddObjectAndCheck(string title)
		{
				AddObject(title);
				CheckAchievement();
		}
		/// <summary>
		/// Resetting level here keeps one batch's level from carrying over into the next.
		/// </summary>
		public void ClearObjectList()
		{
				level = 0;
				objList.Clear();
		}
		
		/// <summary>
		/// Stores the raw count under the title itself, which is the key Start reads back.
		/// </summary>
		public void SaveAchievement(string title, int total)
		{
				PlayerPrefs.SetInt(title, total);
		}
		
		/// <summary>
		/// Marks a tier as claimed with value 1 under a decoded prefix plus title plus id. The
		/// title is part of the key because ids repeat across titles.
		/// </summary>
		public void SetPassedAchievement(string title, int id)
		{
				PlayerPrefs.SetInt(EncryptManager.decode("BhRdBw0NcQ==")+title+id,1);
		}
		
		/// <summary>
		/// True only when the stored flag equals 1; an unset key reads as 0 and gives false.
		/// </summary>
		public bool IsPassed(string title, int id)
		{
				return PlayerPrefs.GetInt(EncryptManager.decode("BhRdBw0NcQ==")+title+id)==1;
		}
		
		/// <summary>
		/// Deletes each tier's count key and the passed flag for that tier's own id. A title key
		/// shared by several tiers is deleted once per tier, and the later deletions find nothing.
		/// </summary>
		public void ResetAchievement()
		{
				foreach(AchivementGame achievement in achieList)
				{
						PlayerPrefs.DeleteKey(achievement.title);
						PlayerPrefs.DeleteKey(EncryptManager.decode("BhRdBw0NcQ==")+achievement.title+achievement.id);
				}
				// Counts are also zeroed in memory, because Start does not run again and the
				// objects would otherwise keep their old progress.
				foreach(AchivementGame achievement in achieList)
				{
						achievement.currentNumber = 0;
				}
				ClearObjectList();
		}
}
