using UnityEngine;
using Xunit;

public class BattleTests
{
	[Fact]
	public void BattleStartsWithTheShipAndTheHud() {
		Play.Load("EterFighter");
		G_V_C.boomV = 0;
		G_V_C.gemOneceV = 40;
		Play.Run(1.1f);
		Assert.Equal("Player", Play.Ship.tag);
		Assert.Equal(1, Play.Count("Player"));
		Assert.Equal("0", Play.Text("gems"));
		Assert.Equal("2", Play.Text("bombs"));
		Assert.Equal("/20", Play.Text("energyMax"));
		Assert.Equal("00:01", Play.Text("time"));
		Assert.Equal("PAUSED\nSupply store ", Play.Text("pauseTitle"));
		Assert.False(Play.Find("continuePanel").activeSelf);
	}
}
