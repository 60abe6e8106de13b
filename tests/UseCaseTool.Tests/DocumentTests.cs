using Editor.Commands.Document.UseCase;
using Editor.Document;
using Editor.Document.UseCase;
using Editor.Project;
using Xunit;

namespace UseCaseTool.Tests
{
    public class DocumentTests
    {
        [Fact]
        public void MainFlowIsNumbered()
        {
            UseCaseProject project = new UseCaseProject("P");
            UseCaseModel model = (UseCaseModel)project.CreateSubItem(new UseCaseModelArguments("M"));
            UseCase useCase = (UseCase)model.CreateSubItem(new UseCaseArguments("U"));
            UseCaseDocument document = useCase.Document;
            Assert.True(document.ExecuteCommand(new AddMainFlow(document)));
            Assert.Equal("M1. New Main Flow", document[document.FindSection(ESectionType.MainFlow) + 1].ToString());
        }
    }
}
