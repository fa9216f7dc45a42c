/*
 * Maps a level number to the story text shown when that level starts. The component keeps no
 * state, so it can be queried at any time. Only levels 1, 5, 7, 9, 12, 13, 17, 20, 21, 25, 30, 34,
 * 39, 45 and 50 have text; every other level gets an empty string.
 */
using UnityEngine;

public class Dialogs : MonoBehaviour {

	/// <summary>
	/// The lookup needs an exact match, so level 6 falls through to the default. An empty result
	/// means that level has no dialog.
	/// </summary>
	public string ShowDialogs(int LevelNo)
	{
		switch (LevelNo) {
		case 1:
			return "Wow, South Africa! \n Let’s start with the Safari. Oh the Fawn is missing, the birds can help. \n I need to collect the eggs and deliver them to birds and the birds will fly around the safari to find the missing Fawn";
		case 5:
			return "Birds have located the Fawn, let's go and collect it.";
		case 7:
			return "Wohoo, we’re in Rio. The Olympic torch is to be lit but there is no fuel. Let's Collect enough to torch it and start olympics";
		case 9:
			return "We need a little bit more fuel. Go bring it";
		case 12:
			return "We have enough fuel now, go find the torch.";
		case 13:
			return "London it is! Let's find the map parts to reach Big Ben eventually";
		case 17:
			return "Big Ben was awesome, let’s make a way to London Eye. But it needs ticket, let's collect enough coins.";
		case 20:
			return "We have enough coins, collect the Ticket to London Eye";
		case 21:
			return "Italy is as amazing as expected! We ordered a Pizza Margherita but the owner said they ran out of ingredients. We need to bring those";
		case 25:
			return "A few more ingredients and we can enjoy the Pizza Margherita";
		case 30:
			return "Stunning USA! All set for Disneyland and the fireworks are about to start. Oh the truck is stuck in traffic, bring the sparks quickly.";
		case 34:
			return "Disneyland was supercool. Universal studios is our next stop. But a bad guy has stolen all the chocolates supposed to be distributed. Go bring them back";
		case 39:
			return "We are back in our very own Incredible India! We so want to ride the Camel in Rajasthan, but he is too hungry. Let’s bring some food";
		case 45:
			return "The Final Stop, Mumbai and we’re on the way to Gateway of India. Refill your camera batteries to take amazing pictures";
		case 50:
			return "Your last stop and you need memories to cherish! Collect the camera to take pictures";
		// Every unlisted number lands here, including zero and negative values.
		default:
			return string.Empty;
		}
	}
}
