/*
 * Lets a result label slam in, fade in or hide; each call animates unless it is passed Immediate,
 * and hasCompletedShowingEvent is available for listeners to subscribe to.
 */
using System;

public interface IResultLabel
{
	event Action hasCompletedShowingEvent;

	void showSlamIn(ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate);

	void showFadeIn(ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate);

	void hide(ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate);
}
