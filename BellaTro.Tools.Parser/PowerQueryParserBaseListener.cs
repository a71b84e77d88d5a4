namespace BellaTro.Tools.Parser
{
	using Antlr4.Runtime.Misc;
	using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
	using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
	using IToken = Antlr4.Runtime.IToken;
	using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;

	/// <summary>
	/// This class provides an empty implementation of <see cref="IPowerQueryParserListener"/>,
	/// which can be extended to create a listener which only needs to handle a subset
	/// of the available methods.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
	[System.Diagnostics.DebuggerNonUserCode]
	[System.CLSCompliant(false)]
	public class PowerQueryParserBaseListener : IPowerQueryParserListener
	{
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.document"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterDocument([NotNull] PowerQueryParser.DocumentContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.document"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitDocument([NotNull] PowerQueryParser.DocumentContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.section_document"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterSection_document([NotNull] PowerQueryParser.Section_documentContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.section_document"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitSection_document([NotNull] PowerQueryParser.Section_documentContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.section"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterSection([NotNull] PowerQueryParser.SectionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.section"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitSection([NotNull] PowerQueryParser.SectionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.section_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterSection_name([NotNull] PowerQueryParser.Section_nameContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.section_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitSection_name([NotNull] PowerQueryParser.Section_nameContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.section_member"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterSection_member([NotNull] PowerQueryParser.Section_memberContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.section_member"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitSection_member([NotNull] PowerQueryParser.Section_memberContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.section_member_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterSection_member_name([NotNull] PowerQueryParser.Section_member_nameContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.section_member_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitSection_member_name([NotNull] PowerQueryParser.Section_member_nameContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.expression_document"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterExpression_document([NotNull] PowerQueryParser.Expression_documentContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.expression_document"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitExpression_document([NotNull] PowerQueryParser.Expression_documentContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.equality_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterEquality_expression([NotNull] PowerQueryParser.Equality_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.equality_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitEquality_expression([NotNull] PowerQueryParser.Equality_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.section_access_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterSection_access_expression([NotNull] PowerQueryParser.Section_access_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.section_access_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitSection_access_expression([NotNull] PowerQueryParser.Section_access_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.function_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterFunction_expression([NotNull] PowerQueryParser.Function_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.function_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitFunction_expression([NotNull] PowerQueryParser.Function_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.null_coalesce_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterNull_coalesce_expression([NotNull] PowerQueryParser.Null_coalesce_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.null_coalesce_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitNull_coalesce_expression([NotNull] PowerQueryParser.Null_coalesce_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.as_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterAs_expression([NotNull] PowerQueryParser.As_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.as_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitAs_expression([NotNull] PowerQueryParser.As_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.record_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterRecord_expression([NotNull] PowerQueryParser.Record_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.record_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitRecord_expression([NotNull] PowerQueryParser.Record_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.unary_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterUnary_expression([NotNull] PowerQueryParser.Unary_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.unary_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitUnary_expression([NotNull] PowerQueryParser.Unary_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.logical_or_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLogical_or_expression([NotNull] PowerQueryParser.Logical_or_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.logical_or_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLogical_or_expression([NotNull] PowerQueryParser.Logical_or_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.additive_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterAdditive_expression([NotNull] PowerQueryParser.Additive_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.additive_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitAdditive_expression([NotNull] PowerQueryParser.Additive_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.each_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterEach_expression([NotNull] PowerQueryParser.Each_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.each_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitEach_expression([NotNull] PowerQueryParser.Each_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.identifier_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterIdentifier_expression([NotNull] PowerQueryParser.Identifier_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.identifier_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitIdentifier_expression([NotNull] PowerQueryParser.Identifier_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.multiplicative_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterMultiplicative_expression([NotNull] PowerQueryParser.Multiplicative_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.multiplicative_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitMultiplicative_expression([NotNull] PowerQueryParser.Multiplicative_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.field_access_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterField_access_expression([NotNull] PowerQueryParser.Field_access_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.field_access_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitField_access_expression([NotNull] PowerQueryParser.Field_access_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.not_implemented_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterNot_implemented_expression([NotNull] PowerQueryParser.Not_implemented_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.not_implemented_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitNot_implemented_expression([NotNull] PowerQueryParser.Not_implemented_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.list_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterList_expression([NotNull] PowerQueryParser.List_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.list_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitList_expression([NotNull] PowerQueryParser.List_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.if_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterIf_expression([NotNull] PowerQueryParser.If_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.if_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitIf_expression([NotNull] PowerQueryParser.If_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.invoke_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterInvoke_expression([NotNull] PowerQueryParser.Invoke_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.invoke_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitInvoke_expression([NotNull] PowerQueryParser.Invoke_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.error_handling_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterError_handling_expression([NotNull] PowerQueryParser.Error_handling_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.error_handling_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitError_handling_expression([NotNull] PowerQueryParser.Error_handling_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.let_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLet_expression([NotNull] PowerQueryParser.Let_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.let_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLet_expression([NotNull] PowerQueryParser.Let_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.is_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterIs_expression([NotNull] PowerQueryParser.Is_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.is_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitIs_expression([NotNull] PowerQueryParser.Is_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.error_raising_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterError_raising_expression([NotNull] PowerQueryParser.Error_raising_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.error_raising_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitError_raising_expression([NotNull] PowerQueryParser.Error_raising_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.item_access_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterItem_access_expression([NotNull] PowerQueryParser.Item_access_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.item_access_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitItem_access_expression([NotNull] PowerQueryParser.Item_access_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.parenthesized_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterParenthesized_expression([NotNull] PowerQueryParser.Parenthesized_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.parenthesized_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitParenthesized_expression([NotNull] PowerQueryParser.Parenthesized_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.metadata_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterMetadata_expression([NotNull] PowerQueryParser.Metadata_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.metadata_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitMetadata_expression([NotNull] PowerQueryParser.Metadata_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.logical_and_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLogical_and_expression([NotNull] PowerQueryParser.Logical_and_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.logical_and_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLogical_and_expression([NotNull] PowerQueryParser.Logical_and_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.relational_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterRelational_expression([NotNull] PowerQueryParser.Relational_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.relational_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitRelational_expression([NotNull] PowerQueryParser.Relational_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.literal_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLiteral_expression([NotNull] PowerQueryParser.Literal_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.literal_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLiteral_expression([NotNull] PowerQueryParser.Literal_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.type_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterType_expression([NotNull] PowerQueryParser.Type_expressionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.type_expression"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitType_expression([NotNull] PowerQueryParser.Type_expressionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.argument_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterArgument_list([NotNull] PowerQueryParser.Argument_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.argument_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitArgument_list([NotNull] PowerQueryParser.Argument_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.item_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterItem_list([NotNull] PowerQueryParser.Item_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.item_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitItem_list([NotNull] PowerQueryParser.Item_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.item"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterItem([NotNull] PowerQueryParser.ItemContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.item"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitItem([NotNull] PowerQueryParser.ItemContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.field_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterField_list([NotNull] PowerQueryParser.Field_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.field_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitField_list([NotNull] PowerQueryParser.Field_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.field"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterField([NotNull] PowerQueryParser.FieldContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.field"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitField([NotNull] PowerQueryParser.FieldContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.field_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterField_name([NotNull] PowerQueryParser.Field_nameContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.field_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitField_name([NotNull] PowerQueryParser.Field_nameContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.item_selector"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterItem_selector([NotNull] PowerQueryParser.Item_selectorContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.item_selector"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitItem_selector([NotNull] PowerQueryParser.Item_selectorContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.field_selector"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterField_selector([NotNull] PowerQueryParser.Field_selectorContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.field_selector"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitField_selector([NotNull] PowerQueryParser.Field_selectorContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.required_field_selector"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterRequired_field_selector([NotNull] PowerQueryParser.Required_field_selectorContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.required_field_selector"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitRequired_field_selector([NotNull] PowerQueryParser.Required_field_selectorContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.projection"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterProjection([NotNull] PowerQueryParser.ProjectionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.projection"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitProjection([NotNull] PowerQueryParser.ProjectionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.required_selector_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterRequired_selector_list([NotNull] PowerQueryParser.Required_selector_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.required_selector_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitRequired_selector_list([NotNull] PowerQueryParser.Required_selector_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.parameter_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterParameter_list([NotNull] PowerQueryParser.Parameter_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.parameter_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitParameter_list([NotNull] PowerQueryParser.Parameter_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.parameter"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterParameter([NotNull] PowerQueryParser.ParameterContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.parameter"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitParameter([NotNull] PowerQueryParser.ParameterContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.parameter_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterParameter_name([NotNull] PowerQueryParser.Parameter_nameContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.parameter_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitParameter_name([NotNull] PowerQueryParser.Parameter_nameContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.parameter_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterParameter_type([NotNull] PowerQueryParser.Parameter_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.parameter_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitParameter_type([NotNull] PowerQueryParser.Parameter_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.return_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterReturn_type([NotNull] PowerQueryParser.Return_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.return_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitReturn_type([NotNull] PowerQueryParser.Return_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.assertion"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterAssertion([NotNull] PowerQueryParser.AssertionContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.assertion"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitAssertion([NotNull] PowerQueryParser.AssertionContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.variable_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterVariable_list([NotNull] PowerQueryParser.Variable_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.variable_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitVariable_list([NotNull] PowerQueryParser.Variable_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.variable"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterVariable([NotNull] PowerQueryParser.VariableContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.variable"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitVariable([NotNull] PowerQueryParser.VariableContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.variable_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterVariable_name([NotNull] PowerQueryParser.Variable_nameContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.variable_name"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitVariable_name([NotNull] PowerQueryParser.Variable_nameContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.primary_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterPrimary_type([NotNull] PowerQueryParser.Primary_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.primary_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitPrimary_type([NotNull] PowerQueryParser.Primary_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.record_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterRecord_type([NotNull] PowerQueryParser.Record_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.record_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitRecord_type([NotNull] PowerQueryParser.Record_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.field_specification_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterField_specification_list([NotNull] PowerQueryParser.Field_specification_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.field_specification_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitField_specification_list([NotNull] PowerQueryParser.Field_specification_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.field_specification"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterField_specification([NotNull] PowerQueryParser.Field_specificationContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.field_specification"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitField_specification([NotNull] PowerQueryParser.Field_specificationContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.open_record_marker"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterOpen_record_marker([NotNull] PowerQueryParser.Open_record_markerContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.open_record_marker"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitOpen_record_marker([NotNull] PowerQueryParser.Open_record_markerContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.list_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterList_type([NotNull] PowerQueryParser.List_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.list_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitList_type([NotNull] PowerQueryParser.List_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.function_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterFunction_type([NotNull] PowerQueryParser.Function_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.function_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitFunction_type([NotNull] PowerQueryParser.Function_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.parameter_specification_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterParameter_specification_list([NotNull] PowerQueryParser.Parameter_specification_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.parameter_specification_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitParameter_specification_list([NotNull] PowerQueryParser.Parameter_specification_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.parameter_specification"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterParameter_specification([NotNull] PowerQueryParser.Parameter_specificationContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.parameter_specification"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitParameter_specification([NotNull] PowerQueryParser.Parameter_specificationContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.table_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterTable_type([NotNull] PowerQueryParser.Table_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.table_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitTable_type([NotNull] PowerQueryParser.Table_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.nullable_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterNullable_type([NotNull] PowerQueryParser.Nullable_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.nullable_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitNullable_type([NotNull] PowerQueryParser.Nullable_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.primitive_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterPrimitive_type([NotNull] PowerQueryParser.Primitive_typeContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.primitive_type"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitPrimitive_type([NotNull] PowerQueryParser.Primitive_typeContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.otherwise_clause"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterOtherwise_clause([NotNull] PowerQueryParser.Otherwise_clauseContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.otherwise_clause"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitOtherwise_clause([NotNull] PowerQueryParser.Otherwise_clauseContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.catch_clause"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterCatch_clause([NotNull] PowerQueryParser.Catch_clauseContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.catch_clause"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitCatch_clause([NotNull] PowerQueryParser.Catch_clauseContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.literal_attribs"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLiteral_attribs([NotNull] PowerQueryParser.Literal_attribsContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.literal_attribs"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLiteral_attribs([NotNull] PowerQueryParser.Literal_attribsContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.record_literal"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterRecord_literal([NotNull] PowerQueryParser.Record_literalContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.record_literal"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitRecord_literal([NotNull] PowerQueryParser.Record_literalContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.literal_field_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLiteral_field_list([NotNull] PowerQueryParser.Literal_field_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.literal_field_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLiteral_field_list([NotNull] PowerQueryParser.Literal_field_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.literal_field"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLiteral_field([NotNull] PowerQueryParser.Literal_fieldContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.literal_field"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLiteral_field([NotNull] PowerQueryParser.Literal_fieldContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.list_literal"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterList_literal([NotNull] PowerQueryParser.List_literalContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.list_literal"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitList_literal([NotNull] PowerQueryParser.List_literalContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.literal_item_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLiteral_item_list([NotNull] PowerQueryParser.Literal_item_listContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.literal_item_list"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLiteral_item_list([NotNull] PowerQueryParser.Literal_item_listContext context) { }
		/// <summary>
		/// Enter a parse tree produced by <see cref="PowerQueryParser.any_literal"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterAny_literal([NotNull] PowerQueryParser.Any_literalContext context) { }
		/// <summary>
		/// Exit a parse tree produced by <see cref="PowerQueryParser.any_literal"/>.
		/// <para>The default implementation does nothing.</para>
		/// </summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitAny_literal([NotNull] PowerQueryParser.Any_literalContext context) { }

		/// <inheritdoc/>
		/// <para>The default implementation does nothing.</para>
		public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
		/// <inheritdoc/>
		/// <para>The default implementation does nothing.</para>
		public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
		/// <inheritdoc/>
		/// <para>The default implementation does nothing.</para>
		public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
		/// <inheritdoc/>
		/// <para>The default implementation does nothing.</para>
		public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
	}
} // namespace BellaTro.Tools.Parser
