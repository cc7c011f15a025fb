/*
 * addblaster adds the blaster to the inventory, waits one frame and then autosaves as "Hijacked".
 * The autosave is skipped when SaveSystemV1 reports that a save was loaded.
 */
using UnityEngine;
using System.Collections;


    public class BackOnBriberioAfterHounsEscape : DefaultEventSequence
    {
        IEnumerator addblaster()
        {
            Inventory.Instance.addinvSTART("blaster");
            yield return null;
			if(SaveSystemV1.Instance.saveLoaded == false)
			{
				SaveSystemV1.Instance.AutoSaveNoYield("Hijacked");
			}
        }

        public override IEnumerator SequenceEnd ()
        {
            yield return null;
        }
    }
