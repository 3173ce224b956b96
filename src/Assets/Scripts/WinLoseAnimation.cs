/*
 * Animates the level result: counts score and coins up, fills three star bars with effects, then
 * optionally plays a high-score stamp. Setup stores the results, computes a fractional _starCount
 * and clears the display. Update steps the phases COINS_START, optional STAMP_START, then END.
 * OnDisable jumps to the final texts and END. OnEnable then restores either the running sound and
 * stamp or the final star fills.
 */
using UnityEngine;

public class WinLoseAnimation : MonoBehaviour
{
	public void Update ()
	{
		if (_phase == WIN_LOSE_PHASE.END)
			return;
		
		switch(_phase)
		{
		case WIN_LOSE_PHASE.COINS_START:
			// The count phase lasts 0.6 seconds per star, so a _starCount of 3.25 takes 1.95
			// seconds.
			_time += Time.deltaTime / (0.6f * _starCount);
			if (_time > 1)
				_time = 1;
			// t runs from 0 to _starCount, and each whole unit covers one star's price band.
			float t = _starCount * _time;
			float points = 0;
			if(t < 1)
			{
				// Below 1, the score climbs from 0 to the first price.
				points = t * CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,0];
			}
			else if (t >= 3)
			{
				// (t-3)*4 reaches 1 at t 3.25, so the last quarter runs from the third price up to
				// the real score.
				points = CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,2] + (_points - (float)CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,2]) * (t-3)*4f;
			}
			else
			{
				// Example: with prices 100, 200, 300 and t 1.5, the score is 100 + 100*0.5 = 150.
				points = CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,(int)t - 1] + ((float)(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,(int)t] - CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,(int)t - 1])) * (t % 1);
			}
			points = (int)points;
			levelResultText[0].SetText(LocalizedTexts.GetValue(TEXT_ID.SCORE) + " : " + points.ToString());
			levelResultText[1].SetText(LocalizedTexts.GetValue(TEXT_ID.COINS) + " : " + ((int)(_time*_coins)).ToString());
			if(stars != null && stars.Length == 3)
			{
				for(int i = 0; i < 3; ++i)
				{
					bool filled = stars[i].fill >= 1;
					// Star i shows the fraction of its band from price i-1 to price i; star 0
					// measures from 0.
					stars[i].fill = i > 0 ? ((float)(points-CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i-1]))/(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i]-(float)CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i-1]) : ((float)(points))/(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i]);
					float tc = _starCount-i;
					if(i < _starCount)
					{
						// The last, partly earned star ends with a fill near tc, so these factors
						// move that fill to 1-T when tc is just below 1 and raise it to T when tc
						// is small. Earlier frames are scaled in proportion.
						if(tc > 1 - CONST.STAR_TRESHOLD && tc < 1)
							stars[i].fill *= (1-CONST.STAR_TRESHOLD)/tc;
						else if(tc < CONST.STAR_TRESHOLD && tc > 0)
							stars[i].fill *= CONST.STAR_TRESHOLD/tc;
					}
					// Effects and sounds fire once per star, on the frame its fill first reaches
					// 1.
					if (!filled && stars[i].fill >= 1f)
					{
						starFXs[i].Play();
						audios[1].Play();
						audios[0].Play();
					}
				}
			}
			if (_time >= 1)
			{
				_time = 0;
				if (_isHightScore && stampAnim != null)
				{
					_phase = WIN_LOSE_PHASE.STAMP_START;
					stampAnim.gameObject.SetActive(true);
					stampAnim.Rewind("stamp");
					stampAnim.Play();
					stampAnim.audio.Play();
				}
				else 
					_phase = WIN_LOSE_PHASE.END;
				
				// The final frame writes the exact values, replacing the interpolated ones.
				levelResultText[0].SetText(LocalizedTexts.GetValue(TEXT_ID.SCORE) + " : " + _points);
				levelResultText[1].SetText(LocalizedTexts.GetValue(TEXT_ID.COINS) + " : " + _coins);
				if(stars != null && stars.Length == 3)
				{
					for(int i = 0; i < 3; ++i)
					{
						stars[i].fill = i > 0 ? ((float)(_points-CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i-1]))/(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i]-CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i-1]) : ((float)(_points))/(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i]);
						float tc = _starCount-i;
						if(i < _starCount)
						{
							if(tc > 1 - CONST.STAR_TRESHOLD && tc < 1)
								stars[i].fill *= (1-CONST.STAR_TRESHOLD)/tc;
							else if(tc < CONST.STAR_TRESHOLD && tc > 0)
								stars[i].fill *= CONST.STAR_TRESHOLD/tc;
						}
					}
				}
				audios[0].Stop();
				Review_APvDZ.Leave(GameLogic.levelLocationNumber);
			}
			break;
		case WIN_LOSE_PHASE.STAMP_START:
			_time += Time.deltaTime;
			// The stamp phase lasts 0.33 seconds, then ends with the stamp fully shown.
			if(_time >= 0.33f)
			{
				_time = 0;
				_phase = WIN_LOSE_PHASE.COINS_START;
				_phase = WIN_LOSE_PHASE.END;
				stamp.SetColor(Color.white);
			}
			break;
		}
	}
	
	public void Setup(int points, int coins, bool isHightScore)
	{
		_points = points;
		_coins = coins;
		_isHightScore = isHightScore;
		_time = 0;
		// A score of zero skips the animation entirely.
		_phase = _points > 0 ? WIN_LOSE_PHASE.COINS_START : WIN_LOSE_PHASE.END;
		
		#region STAR_COUNT
		_starCount = 3f;
		// Example: with prices 100, 200, 300, a score of 250 gives 2.5 and a score of 300 or more
		// gives 3.25. The extra quarter is the time spent counting past the third price.
		if (_points >= CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,2])
		{
			_starCount = 3.25f;
		}
		else if (_points >= CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,1])
		{
			_starCount = 2f + ((float)(_points - CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,1]))/((float)(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,2] - CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,1]));
		}
		else if(_points >= CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,0])
		{
			_starCount = 1f + ((float)(_points - CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,0]))/((float)(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,1] - CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,0]));
		}
		else
		{
			_starCount = (float)_points / (float)CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,0];
		}
		#endregion
		if (stars != null && stars.Length == 3)
		{
			for(int i = 0; i < 3; ++i)
			{
				stars[i].fill = 0;
				stars[i].gameObject.SetActive(true);
				// Calling LateUpdate directly makes the zero fill visible at once.
				stars[i].LateUpdate();
			}
		}
		
		
		levelResultText[0].SetText(LocalizedTexts.GetValue(TEXT_ID.SCORE) + " : 0");
		levelResultText[1].SetText(LocalizedTexts.GetValue(TEXT_ID.COINS) + " : 0");
		if (stamp != null)
			stamp.SetColor(Color.clear);
	}
	
	public void OnEnable()
	{
		// Re-enabling in the middle of the count restarts its sound.
		if (_phase == WIN_LOSE_PHASE.COINS_START)
			audios[0].Play();
		if (_isHightScore && _phase == WIN_LOSE_PHASE.STAMP_START)
		{
			stampAnim.gameObject.SetActive(false);
			stamp.SetColor(Color.white);
		}
		// Recomputes the final fills without the threshold scaling.
		if (_phase == WIN_LOSE_PHASE.END && stars != null && stars.Length == 3)
		{
			for(int i = 0; i < 3; ++i)
			{
				stars[i].gameObject.SetActive(true);
				stars[i].fill = i > 0 ? ((float)(_points-CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i-1]))/(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i]-CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i-1]) : ((float)(_points))/(CONST.STAR_PRICE[GameLogic.locationNumber,GameLogic.levelNumber,i]);
			}
		}
	}
	
	public void OnDisable()
	{
		levelResultText[0].SetText(LocalizedTexts.GetValue(TEXT_ID.SCORE) + " : " + _points);
		levelResultText[1].SetText(LocalizedTexts.GetValue(TEXT_ID.COINS) + " : " + _coins);
		if (stampAnim != null)
			stampAnim.gameObject.SetActive(false);
		// Forcing END here means a later OnEnable shows the finished state.
		_phase = WIN_LOSE_PHASE.END;
		if (stars != null && stars.Length == 3)
		{
			for(int i = 0; i < 3; ++i)
			{
				stars[i].gameObject.SetActive(false);
				starFXs[i].Stop();
				starFXs[i].Clear();
			}
		}
		
		if(_points > 0)
			Review_APvDZ.Leave(GameLogic.levelLocationNumber);
	}
	
	public Animation stampAnim;
	public IF_Image1x1 stamp;
	public IF_Text[] levelResultText;
	public LinearFillMesh[] stars;
	public ParticleSystem[] starFXs;
	public AudioSource[] audios;
	
	private WIN_LOSE_PHASE _phase = WIN_LOSE_PHASE.END;
	private float _time = 0;
	
	private int _points = 0;
	private int _coins = 0;
	private bool _isHightScore = false;
	private float _starCount = 1f;
}
