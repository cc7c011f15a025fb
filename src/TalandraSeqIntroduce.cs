/*
 * secondseq only waits a frame; AfterExit chains into TalandraSEQFarmerTalkThugsBasteIntroSeq by
 * name.
 */
using UnityEngine;
using System.Collections;

public class TalandraSeqIntroduce : DefaultEventSequence {

	IEnumerator secondseq () {
		yield return null;

	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}

	public override void AfterExit () {
		SequenceController.Instance.StartSequence("TalandraSEQFarmerTalkThugsBasteIntroSeq");
	}
}
