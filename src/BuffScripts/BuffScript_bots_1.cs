/*
 * Three buff variants lower Channel.FakeOnline by a fixed amount (1000, 2000 or 5000) when they
 * are removed, and do nothing when the day changes.
 */
using UnityEngine;
using StreamGame.Buffs;

// ReSharper disable once CheckNamespace
namespace BuffScripts
{
    // ReSharper disable once UnusedMember.Global
    public class BuffScript_bots_1 : BuffScript 
    {
        // ReSharper disable once EmptyConstructor
        public BuffScript_bots_1() 
        {
         
        }


        public override void OnNextDay()
        {
        }


        public override void OnRemoved()
        {
            // This decrement has no matching increase in the class, so it must stay equal to
            // whatever amount was added to FakeOnline when this buff was granted.
            Channel.FakeOnline -= 1000;
        }
    }
    
    public class BuffScript_bots_2 : BuffScript 
    {
        // ReSharper disable once EmptyConstructor
        public BuffScript_bots_2() 
        {
         
        }

       

        public override void OnNextDay()
        {
        }


        public override void OnRemoved()
        {
            Channel.FakeOnline -= 2000;
        }
    }

    
    public class BuffScript_bots_3 : BuffScript 
    {
        // ReSharper disable once EmptyConstructor
        public BuffScript_bots_3() 
        {
         
        }

     
        public override void OnNextDay()
        {
        
        }


        public override void OnRemoved()
        {
            Channel.FakeOnline -= 5000;
        }

    }
}
