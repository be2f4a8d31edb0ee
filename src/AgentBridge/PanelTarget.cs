namespace AgentBridge;

/// <summary>The panel a navigation request or a message is meant for.</summary>
public enum PanelTarget
{
    Tools,
    Agent
}
