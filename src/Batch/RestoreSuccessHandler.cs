/*
 * Declares the callback for a successful restore, which receives the restored features as a list.
 */
using System.Collections.Generic;

namespace Batch
{
	public delegate void RestoreSuccessHandler(List<Feature> features);
}
