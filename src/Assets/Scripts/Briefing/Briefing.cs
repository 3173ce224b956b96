/*
 * Describes a level briefing: environment id, lecturer, two listeners and its lectures.
 * TEXTURE_NAMES maps each DESK_OBJECT value, cast to int, to an icon name that BriefingCamera
 * loads under novelty_on_map/icons/.
 */
using UnityEngine;

public class Briefing {
	/// <summary>
	/// Entries are looked up by position, so any added or reordered name must keep step with the
	/// DESK_OBJECT values. An index outside the array throws IndexOutOfRangeException.
	/// </summary>
	public static readonly string[] TEXTURE_NAMES = { "bonus_aerobomb", "bonus_box", "bonus_coins_gold", "bonus_coins_silver", "bonus_earthquake", "bonus_freezing", "bonus_frog", "bonus_poison", "bonus_seeds_health", "bonus_slowdown",
			"buster_help", "buster_slowdown", "buster_total_destroy",
			"enemy_bird_blue", "enemy_bird_red", "enemy_bird_yellow", "enemy_gorilla_dark", "enemy_gorilla_yellow", "enemy_gravedigger", "enemy_infantryman", "enemy_jackson", "enemy_kamikaze", "enemy_pilot", "enemy_pyrotechnist", "enemy_red_baron", "enemy_senior_gravedigger",
			"mechanics_airstrike", "mechanics_bodyguard", "mechanics_fog", "mechanics_gourmet", "mechanics_jihad", "mechanics_kid_hungry", "mechanics_release_corn", "mechanics_release_cucumber", "mechanics_release_eggplan", "mechanics_release_pepper", "mechanics_release_pumpkin", "mechanics_release_tomatos", "mechanics_release_frog", "mechanics_release_peas", "mechanics_superweapon",
			"plant_corn", "plant_cucumber", "plant_peas", "plant_pepper", "plant_pumpkin", "plant_tomatos", "boss_captain", "boss_drakula", "boss_dyson", "boss_king", "boss_zombopoleon" }; //есть картинка описания
	
	public int environmentID;
	public LECTURER lecturer = LECTURER.NO;
	public LISTENER_1 listener_1 = LISTENER_1.NO;
	public LISTENER_2 listener_2 = LISTENER_2.NO;
	/// <summary>
	/// May be null or empty; BriefingCamera then shows placeholder texts, and otherwise it reads
	/// only element 0.
	/// </summary>
	public Lecture[] lectures;
	
	public Briefing (int environmentID, LECTURER lecturer, LISTENER_1 listener_1, LISTENER_2 listener_2, Lecture[] lectures) {
		this.environmentID = environmentID;
		this.lecturer = lecturer;
		this.listener_1 = listener_1;
		this.listener_2 = listener_2;
		this.lectures = lectures;
	}
}
