/*
 * Shows a gift box that drops in, waits for a tap, squashes, then bursts into coins and pays their
 * value out once. Progress is held in state: it starts at 0, becomes STATE_SHOWED when the drop
 * tween ends, STATE_OPEN on a tap, and STATE_FINISHED once the last coin has landed. UpdateLogic
 * polls these values each frame to start the burst, to pay and hide, and to keep the shadow
 * matched to the box. SetCoinsValue must be called after Init, because the label it writes is
 * created there.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Linq;

public class GiftState : DNGameState
{
	private SpriteRenderer shadow, box;
	private GameObject plusLabel;	
	/// <summary>
	/// Starts at 0, which matches none of the named values, so taps during the drop-in are ignored.
	/// </summary>
	private int state;

	private Jellier jellier;
	private int freeCoinsValue;
	/// <summary>
	/// Offset taken from the top state's Z and subtracted from every z here, so this state's
	/// sprites sit in front of it.
	/// </summary>
	private float STATE_Z;
	/// <summary>
	/// oneTime keeps the burst to a single run, and hiding keeps the payout to a single run.
	/// </summary>
	private bool oneTime, hiding;

	private int STATE_SHOWED = 1, STATE_OPEN = 2, STATE_FINISHED = 3;
	private List<GameObject> coins = new List<GameObject>();

	public GiftState()
	{
		
	}

	public void SetCoinsValue(int value)
	{
		freeCoinsValue = value;
		plusLabel.transform.GetChild(0).GetComponent<Text>().text = "+" + freeCoinsValue;
	}

	public override void Init ()
	{
		STATE_Z = DNStateManager.GetInstance().GetTopStateZ();

		shadow = DNUtils.CreateResource("white").GetComponent<SpriteRenderer>();
		shadow.transform.localScale = new Vector3(2.5f, 0.3125f);
		shadow.transform.position = new Vector3(0, -125f, -0.12f - STATE_Z);
		shadow.color = new Color(0, 0, 0, 0.2f);

		box = DNUtils.CreateResource("gift_box").GetComponent<SpriteRenderer>();
		box.transform.localScale = Vector3.one * 1.5f;
		box.transform.position = new Vector3(0, Constants.SCREEN_HEIGHT/2, -0.15f - STATE_Z);
		box.color = new Color(1, 1, 1, 0);
		box.DOFade(1, 1.1f).SetDelay(0.3f);
		// The box only becomes tappable when the bounce down to y = 40 has finished.
		box.transform.DOMoveY(40, 1.1f).SetDelay(0.3f).SetEase(Ease.OutBounce).OnComplete(() => 
		{
			state = STATE_SHOWED;
		});

		plusLabel = DNUtils.CreateResource("plus_label");
		plusLabel.transform.SetParent(transform);
		plusLabel.transform.localPosition = new Vector3(0, 0, -0.3f - STATE_Z);
		HidePlusLabel();
	}

	private void HidePlusLabel()
	{
		Text text = plusLabel.transform.GetChild(0).GetComponent<Text>();
		text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
		plusLabel.transform.GetChild(1).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
	}

	private void ShowPlusLabel()
	{
		Text text = plusLabel.transform.GetChild(0).GetComponent<Text>();
		SpriteRenderer logo = plusLabel.transform.GetChild(1).GetComponent<SpriteRenderer>();
		// The label pops in over 0.4 s. From 0.6 s it drifts up to y = 250, and from 0.9 s it
		// fades out over 2.5 s.
		plusLabel.transform.DOScale(1.3f, 0.4f).SetEase(Ease.OutBack);
		text.DOFade(1, 0.4f).SetEase(Ease.OutBack);
		logo.DOFade(1, 0.4f).SetEase(Ease.OutBack);

		plusLabel.transform.DOMoveY(250, 2.8f).SetDelay(0.6f).SetEase(Ease.Linear);		
		text.DOFade(0, 2.5f).SetEase(Ease.OutBack).SetDelay(0.9f);
		logo.DOFade(0, 2.5f).SetEase(Ease.OutBack).SetDelay(0.9f);
	}

	public override void UpdateLogic (float dt)
	{
		base.UpdateLogic(dt);

		// hiding makes the payout happen once; without it AddCoins would run every frame while
		// finished.
		if (state == STATE_FINISHED && !hiding)
		{
			GameData.GetInstance().AddCoins(freeCoinsValue);
			hiding = true;
				
			RunHideGuiTweens();
			AddGameObject(new DNTimer(DNStateManager.GetInstance().PopState, 2, 1));
		}

		// The Jellier destroys itself when its squash ends, and a destroyed object equals null.
		if (jellier == null && state == STATE_OPEN && !oneTime)
		{
			jellier = null;
			oneTime = true;
			ShowGems();
	
			// While the coins fly, the box fades out and grows from 1.5 to 1.9.
			box.DOFade(0, 0.8f).SetEase(Ease.InOutBack);
			box.transform.DOScale(1.9f, 0.8f).SetEase(Ease.InOutBack);
		}


		if (shadow && box)
		{
			// y is the box height as a fraction of half the screen: 1 where the box spawns, near 0
			// once it lands. The shadow has zero width while y is at least 1/3 and widens as the
			// box falls. For example, on the ground with scale 1.5 and y = 0, the width is 1.5 × 1
			// × 3.1 = 4.65.
			float y = box.transform.position.y / (Constants.SCREEN_HEIGHT/2);

			shadow.color = new Color(0,0,0, 0.2f * (box.color.a - y));
			shadow.transform.localScale = new Vector3(box.transform.localScale.x * (1 - Mathf.Min(y*3, 1)) * 3.1f, shadow.transform.localScale.y);
		}
	}

	private void ShowGems()
	{
		List<string> sounds = new List<string>();
		sounds.Add("correct_1");
		sounds.Add("correct_4");
		sounds.Add("correct_5");
		sounds.Add("correct_7");
		sounds.Add("correct_8");
		DNUtils.PlaySounds(sounds, 0.15f, 1);

		// Each of the 15 coins waits 0.1 to 0.5 s and flies to a random point up to 350 across and
		// 500 up or down in 0.4 s. It starts shrinking and fading 1.5 s after its own delay.
		for (int i = 0; i < 15; i++)
		{
			GameObject coin = DNUtils.CreateResource("coin_menu");
			coin.transform.position = new Vector3(box.transform.position.x, box.transform.position.y, 8.5f - STATE_Z);
			coins.Add(coin);

			float delay = Random.Range(0.1f, 0.5f);
			coin.transform.DOMove(new Vector3(box.transform.position.x + Random.Range(-350f, 350f), box.transform.position.y + Random.Range(-500f, 500f), 8.5f - STATE_Z), 0.4f).SetDelay(delay).OnComplete(ShowGemsEnded); 

			coin.GetComponent<SpriteRenderer>().DOFade(0, 0.3f).SetDelay(delay + 1.5f);
			coin.transform.DOScale(0, 0.3f).SetDelay(delay + 1.5f);
		}
	}

	/// <summary>
	/// Counts finished coin flights. The list is never cleared, so the match with coins.Count (15)
	/// happens only on the last flight.
	/// </summary>
	private int counter = 0;
	private void ShowGemsEnded()
	{	
		counter ++;
		if (counter == coins.Count)
		{
			plusLabel.transform.localScale = Vector3.one * 0.3f;
			liveTime = 0;
			ShowPlusLabel();
			state = STATE_FINISHED;
		}
	}

	public override bool OnMouseDown(Vector2 pos)	
	{
		base.OnMouseDown(pos);

		if (state == STATE_SHOWED)
		{
			state = STATE_OPEN;

			// The Jellier is attached to the box itself and registered, so UpdateLogic sees the
			// field turn null when the squash ends.
			jellier = box.gameObject.AddComponent<Jellier>();
			jellier.Init(box, 15, 0.3f);
			AddGameObject(jellier);
		}

		return false;
	}
}
