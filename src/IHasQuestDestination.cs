/// <summary>
/// A quest with a destination to drive to, shown on the map.
/// </summary>
public interface IHasQuestDestination {

	QuestDestination getQuestDestination();
}
