/*
 * Action that converts a level-scaled fraction of troll followers: a quarter of that amount goes
 * to each psychotype the loop visits, the trolls lose the full amount, and Rage drops by 25.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;

namespace StreamerActionScripts {
	public class StreamerActionScript_trollaway : StreamerActionScript
	{

        public StreamerActionScript_trollaway()
        {
        }
        public override StreamerActionResult OnComplete(int level)
        {
			// There are ten factors, so level must be 1 to 10. At level 1 with 1000 trolls the
			// amount is 40: each visited psychotype gains 10 and trolls lose 40.
			float[] trollFactor = new float[]{0.04f,0.045f,0.05f,0.053f,0.056f,0.059f,0.062f,0.066f,0.07f,0.075f};
			float trollFactorCurrent = trollFactor[level-1];
			float troll_numb = Channel.GetFollowersByPsychotype(Psychotype.Troll)*trollFactorCurrent;
			foreach(Psychotype psyc in EnumHelper<Psychotype>.All)
			{
				Channel.AddFollowersByPsychotype(psyc,troll_numb/4);
			}
			Channel.AddFollowersByPsychotype(Psychotype.Troll,-troll_numb);
			Streamer.Rage -= 25;
			return StreamerActionResult.Success;
        }
        public override bool CheckConditions(int level)
        {
            // The action is available at every level.
            return true;
        }

    }
}
