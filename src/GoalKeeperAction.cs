// The keeper's moves a GoalKeeperSensor can ask for
public enum GoalKeeperAction
{
	GOALKEEPER_FRONTAL_LOW_SAVE
}
