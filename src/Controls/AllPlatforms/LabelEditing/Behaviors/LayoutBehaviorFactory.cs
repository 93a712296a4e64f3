/*
 * Picks the label-editing layout behavior that matches a label's layout manager, using one lazily
 * created shared factory. Create checks the manager against three interfaces in a fixed order and
 * throws NotSupportedException when none match.
 */
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.LabelAPI.Interfaces;
using System;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Behaviors
{
    public class LayoutBehaviorFactory
    {
        private static LayoutBehaviorFactory _instance;

        private LayoutBehaviorFactory()
        {
        }

        public static LayoutBehaviorFactory Instance
        {
            get
            {
                // The instance is built on first access and reused on every later call.
                if (_instance == null)
                {
                    _instance = new LayoutBehaviorFactory();
                }
                return _instance;
            }
        }

        public ILayoutBehavior Create(ILabel<ILayoutManager> label)
        {
            ILayoutBehavior behavior = null;
            var layoutManager = label.LayoutManager;
            // The growing check comes first, because a manager that implements both the growing
            // and the plain dynamic interfaces would otherwise get the plain dynamic behavior.
            if (layoutManager is IGrowingDynamicLayoutManager)
            {
                behavior = new GrowingDynamicLayoutBehavior(label);
            }
            else if (layoutManager is IDynamicLayoutManager)
            {
                behavior = new DynamicLayoutBehavior(label);
            }
            else if (layoutManager is IContinuousLayoutManager)
            {
                behavior = new ContinuousLayoutBehavior(label);
            }
            else
            {
                // A null manager matches none of the type checks and also ends here, while a null
                // label fails earlier at label.LayoutManager.
                throw new NotSupportedException("Cannot create the proper LayoutBehavior for label editing");
            }

            return behavior;
        }

    }
}
