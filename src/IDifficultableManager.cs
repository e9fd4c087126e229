/// <summary>
/// A manager whose difficulty DifficultyManager raises level by level over a run.
/// </summary>
public interface IDifficultableManager {

	int getMaximumDifficultyLevel();
	float getDiffucultyIncreaseTime();
	int getDifficultyLevel();
	void setDifficultyLevel(int level);
	void increaseDifficulty();
}
