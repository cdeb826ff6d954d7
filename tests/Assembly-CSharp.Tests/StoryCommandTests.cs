/*
 * Checks three behaviours: a story command that overwrites the "Name" variable, a click handler
 * that moves an object with a BoxCollider2D and leaves one without it at the origin, and
 * AdjustBloodSprite, which turns off the "Blood" sprites under "BloodSlots" on activation but not
 * other sprites.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class StoryCommandTests : SceneTest
    {
        [Fact]
        public void HelloSetsNameToJordan()
        {
            // Starting from a different value proves the command wrote the variable.
            SetVar("Name", "Sam");
            Play("@hello");
            Assert.Equal("Jordan", Var("Name"));
        }

        [Fact]
        public void AClickOnTheTestCardNudgesItRightAndUp()
        {
            var card = Make("TestCard", null, typeof(BoxCollider2D), typeof(TestSolitaire));
            var bare = Make("NoCollider", null, typeof(TestSolitaire));
            Host.Click(card);
            Host.Click(bare);
            Assert.InRange(card.transform.position.x, 0f, 2.5f);
            Assert.InRange(card.transform.position.y, 0f, 1.5f);
            Assert.NotEqual(Vector3.zero, card.transform.position);
            Assert.Equal(Vector3.zero, bare.transform.position);
        }

        [Fact]
        public void EnablingTheBloodSlotsHidesTheirBloodButNotTheRays()
        {
            var slots = Make("BloodSlots");
            // The parent stays inactive until both children exist, so AdjustBloodSprite's
            // activation-time work finds them when it is turned on at the end.
            slots.SetActive(false);
            Add<AdjustBloodSprite>(slots);
            var blood = Add<SpriteRenderer>(Make("Blood", Make("Slot1", slots)));
            var rays = Add<SpriteRenderer>(Make("RaysSprite", Make("Rays", slots)));
            slots.SetActive(true);
            Assert.False(blood.enabled);
            Assert.True(rays.enabled);
        }
    }
}
