/*
 * On exit, this opens the death menu through MainMenuEx2d; its other coroutine and SequenceEnd
 * just yield one frame.
 */
using System.Collections;

    public class EatenByShirShir:DefaultEventSequence
    {
        private IEnumerator deathmenu()
        {            
            yield return null;
        }

        public override IEnumerator SequenceEnd()
        {
            yield return null;
        }
        public override void AfterExit()
        {
            MainMenuEx2d.Instance.deathMenu();
        }
    }
