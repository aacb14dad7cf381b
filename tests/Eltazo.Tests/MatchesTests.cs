/*
 * Unit tests for the Matches methods of Task, Codeframe, Wave and Variable, with no service
 * involved. Factory methods build identical fresh objects on each call. Each test changes one copy
 * to show which fields Matches ignores, such as ids, some external ids, item order and item texts,
 * and which it compares. Many checks call Matches from both sides.
 */
using System;
using System.Collections.Generic;
using Eltazo.Domain.Api.Config;
using Eltazo.Domain.Api.Enums;
using Eltazo.Domain.Api.IO.Codeframes;
using Xunit;

namespace Eltazo.Tests
{
    public class MatchesTests
    {
        /// <summary>
        /// Every wave from NewWave shares this id, so factory waves agree on ProjectId until a test
        /// moves one.
        /// </summary>
        private static readonly Guid ProjectId = Guid.NewGuid();

        /// <summary>
        /// contextOrdinal varies only the context variable's ordinal; each call also gets a new
        /// CodeframeId, and that difference alone does not stop a match.
        /// </summary>
        private static Task NewTask(short contextOrdinal = 1) => new Task
        {
            Id = 1, Name = "Code comments", ExternalId = "t1",
            SourceVariables = { new TaskSourceVariable { VariableId = 5 } },
            TargetVariables = { new TaskTargetVariable { VariableId = 7, CodeframeId = Guid.NewGuid() } },
            ContextVariables = { new TaskContextVariable { VariableId = 9, Ordinal = contextOrdinal } }
        };

        /// <summary>
        /// Item 1 keeps the default Ordinal of 0 and item 2 has Ordinal 1.
        /// </summary>
        private static Codeframe NewCodeframe() => new Codeframe
        {
            Id = Guid.NewGuid(), Name = "Reasons", ExternalId = "cf",
            Items = { new CodeframeItem { Id = 1, Code = "1", Text = "Price" }, new CodeframeItem { Id = 2, Code = "2", Ordinal = 1, Text = "Service" } }
        };

        private static Wave NewWave() => new Wave { Id = 1, ProjectId = ProjectId, Name = "Spring", ExternalId = "w1", Status = WaveStatus.InProgress };

        [Fact]
        public void Copies_from_the_other_side_match_for_sync()
        {
            var task = NewTask();
            task.Id = 2;
            task.ExternalId = "other";
            Assert.True(NewTask().Matches(task, false));

            var codeframe = NewCodeframe();
            // Reversing the items and changing their ids and texts still matches, so list
            // position, id and text do not decide item pairing.
            codeframe.Items.Reverse();
            codeframe.Items.ForEach(i => { i.Id += 10; i.Text = "other"; });
            Assert.True(NewCodeframe().Matches(codeframe));

            var wave = NewWave();
            wave.Id = 2;
            Assert.True(NewWave().Matches(wave));

            Assert.True(new Variable { Id = 1, Name = "Comment" }.Matches(new Variable { Id = 2, Name = "Comment", ExternalId = "Q1" }));
        }

        [Fact]
        public void Task_matches_name_and_variables_both_ways()
        {
            // With false, context ordinals 1 and 2 make the tasks differ; with true, the ordinal
            // is ignored.
            Assert.False(NewTask(1).Matches(NewTask(2), false));
            Assert.True(NewTask(1).Matches(NewTask(2), true));

            var renamed = NewTask();
            renamed.Name = "Other";
            Assert.False(NewTask().Matches(renamed, true));
            // A null other gives false rather than an exception.
            Assert.False(NewTask().Matches(null, true));

            var changes = new List<Action<Task>>
            {
                t => t.SourceVariables.Add(new TaskSourceVariable { VariableId = 6 }),
                t => t.TargetVariables.Add(new TaskTargetVariable { VariableId = 6 }),
                t => t.ContextVariables.Add(new TaskContextVariable { VariableId = 6 }),
                t => t.SourceVariables = null,
                t => t.TargetVariables = null,
                t => t.ContextVariables = null
            };
            // Each change is checked from both sides, covering an extra variable in any of the
            // three lists and a null list.
            foreach (var change in changes)
            {
                var changed = NewTask();
                change(changed);
                Assert.False(changed.Matches(NewTask(), true));
                Assert.False(NewTask().Matches(changed, true));
            }
        }

        [Fact]
        public void Codeframe_matches_its_items_both_ways()
        {
            var more = NewCodeframe();
            more.Items.Add(new CodeframeItem { Id = 3, Code = "3", Ordinal = 2 });
            Assert.False(more.Matches(NewCodeframe()));
            Assert.False(NewCodeframe().Matches(more));

            var deleted = NewCodeframe();
            // Flagging one item as deleted is enough to break the match.
            deleted.Items[1].Deleted = true;
            Assert.False(NewCodeframe().Matches(deleted));

            var renamed = NewCodeframe();
            renamed.ExternalId = "other";
            Assert.False(NewCodeframe().Matches(renamed));
        }

        [Fact]
        public void Wave_and_variable_match_on_their_own_fields()
        {
            var closed = NewWave();
            // A wave's Status and ProjectId are compared, but its Id is not.
            closed.Status = WaveStatus.Closed;
            Assert.False(NewWave().Matches(closed));

            var moved = NewWave();
            moved.ProjectId = Guid.NewGuid();
            Assert.False(NewWave().Matches(moved));

            Assert.False(new Variable { Name = "Comment" }.Matches(new Variable { Name = "Remark" }));
        }
    }
}
