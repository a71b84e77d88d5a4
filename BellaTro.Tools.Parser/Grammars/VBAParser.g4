// Parser for VBA modules. Start rule: startRule. The callers run it with SLL prediction, so each choice
// is settled inside its own rule: statements are told apart by their first tokens, a call statement
// by what follows its name expression, and postfix chains (a.b(c).d) nest to the left in lExpression.
// Comments are kept in the tree (comment nodes in endOfStatement); a procedure spans from its
// declaration's first token to its End Sub / End Function token.
parser grammar VBAParser;

options { tokenVocab = VBALexer; }

startRule
    : module EOF
    ;

module
    : endOfStatement?
      moduleHeader?
      moduleConfig?
      moduleAttributes?
      moduleDeclarations?
      moduleBody?
    ;

// Exported-file header (VERSION 1.0 CLASS) and designer block (BEGIN ... END); not part of code
// read from a workbook's VBA project, accepted when present.
moduleHeader
    : VERSION numberLiteral CLASS? endOfStatement
    ;

moduleConfigReferences
    : moduleConfigReferenceElement+
    ;

// Object = "{GUID}#2.0#0"; "MSCOMCTL.OCX"
moduleConfigReferenceElement
    : OBJECT EQ STRINGLITERAL ( SEMICOLON STRINGLITERAL )? endOfStatement
    ;

moduleConfig
    : moduleConfigReferences? moduleConfigProperty
    ;

// BEGIN [{GUID}] [Type Name] ... END, possibly nested
moduleConfigProperty
    : BEGIN GUIDLITERAL? ( lExpression unrestrictedIdentifier? )? endOfStatement
      moduleConfigElement*
      END endOfStatement?
    ;

moduleConfigElement
    : unrestrictedIdentifier ( LPAREN numberLiteral RPAREN )? EQ
      ( shortcut | resource | germanStyleFloatingPointNumber | expression ) endOfStatement
    | moduleConfigProperty
    ;

// 1,5 written with a decimal comma in a designer property
germanStyleFloatingPointNumber
    : MINUS? numberLiteral COMMA numberLiteral
    ;

// ^A, +{F5} style key shortcuts
shortcut
    : ( POW | PLUS ) ( unrestrictedIdentifier | GUIDLITERAL )
    ;

// $"Form1.frx":0000
resource
    : DOLLAR? STRINGLITERAL COLON numberLiteral unrestrictedIdentifier?
    ;

moduleAttributes
    : ( attributeStmt endOfStatement )+
    ;

attributeStmt
    : ATTRIBUTE attributeName EQ attributeValue ( COMMA attributeValue )*
    ;

attributeName
    : lExpression
    ;

attributeValue
    : expression
    ;

moduleDeclarations
    : moduleDeclarationsElement ( endOfStatement moduleDeclarationsElement )* endOfStatement?
    ;

optionBaseStmt
    : OPTION BASE numberLiteral
    ;

optionCompareStmt
    : OPTION COMPARE ( BINARY | TEXT | DATABASE )
    ;

optionExplicitStmt
    : OPTION EXPLICIT
    ;

optionPrivateModuleStmt
    : OPTION PRIVATE MODULE
    ;

moduleDeclarationsElement
    : optionBaseStmt
    | optionCompareStmt
    | optionExplicitStmt
    | optionPrivateModuleStmt
    | defDirective
    | declareStmt
    | enumerationStmt
    | udtDeclaration
    | eventStmt
    | implementsStmt
    | moduleConstStmt
    | moduleVariableStmt
    | attributeStmt
    ;

moduleVariableStmt
    : variableStmt
    ;

moduleConstStmt
    : constStmt
    ;

moduleBody
    : moduleBodyElement ( endOfStatement moduleBodyElement )* endOfStatement?
    ;

moduleBodyElement
    : subStmt
    | functionStmt
    | propertyGetStmt
    | propertyLetStmt
    | propertySetStmt
    ;

// Statements of a procedure or compound statement, each ended by a line end, a colon or a comment.
block
    : ( blockStmt endOfStatement )*
    ;

// Statements without a final separator (the branch of a single-line If).
unterminatedBlock
    : blockStmt ( COLON blockStmt? )*
    ;

blockStmt
    : statementLabelDefinition mainBlockStmt?
    | attributeStmt
    | mainBlockStmt
    ;

// Order matters where a line reads as two statements (Close #1 as a file statement or a call):
// the earlier alternative wins.
mainBlockStmt
    : fileStmt
    | onErrorStmt
    | onGoToStmt
    | onGoSubStmt
    | ifStmt
    | singleLineIfStmt
    | selectCaseStmt
    | forNextStmt
    | forEachStmt
    | doLoopStmt
    | whileWendStmt
    | withStmt
    | exitStmt
    | endStmt
    | stopStmt
    | goToStmt
    | goSubStmt
    | returnStmt
    | resumeStmt
    | errorStmt
    | raiseEventStmt
    | redimStmt
    | eraseStmt
    | midStatement
    | lsetStmt
    | rsetStmt
    | nameStmt
    | variableStmt
    | constStmt
    | implementsStmt
    | lineSpecialForm
    | circleSpecialForm
    | scaleSpecialForm
    | pSetSpecialForm
    | unqualifiedObjectPrintStmt
    | setStmt
    | letStmt
    | callStmt
    ;

fileStmt
    : openStmt
    | closeStmt
    | resetStmt
    | seekStmt
    | lockStmt
    | unlockStmt
    | lineInputStmt
    | widthStmt
    | printStmt
    | writeStmt
    | inputStmt
    | putStmt
    | getStmt
    ;

// Open path For mode Access access lock As #n Len = length
openStmt
    : OPEN pathName modeClause? accessClause? lock? AS fileNumber lenClause?
    ;

pathName
    : expression
    ;

modeClause
    : FOR fileMode
    ;

fileMode
    : APPEND
    | BINARY
    | INPUT
    | OUTPUT
    | RANDOM
    ;

accessClause
    : ACCESS access
    ;

access
    : READ WRITE?
    | WRITE
    ;

lock
    : SHARED
    | LOCK READ WRITE?
    | LOCK WRITE
    ;

lenClause
    : LEN EQ recLength
    ;

recLength
    : expression
    ;

fileNumber
    : markedFileNumber
    | unmarkedFileNumber
    ;

markedFileNumber
    : HASH expression
    ;

unmarkedFileNumber
    : expression
    ;

closeStmt
    : CLOSE fileNumberList?
    ;

resetStmt
    : RESET
    ;

fileNumberList
    : fileNumber ( COMMA fileNumber )*
    ;

seekStmt
    : SEEK fileNumber COMMA position
    ;

position
    : expression
    ;

lockStmt
    : LOCK fileNumber ( COMMA recordRange )?
    ;

recordRange
    : startRecordNumber ( TO endRecordNumber )?
    | TO endRecordNumber
    ;

startRecordNumber
    : expression
    ;

endRecordNumber
    : expression
    ;

unlockStmt
    : UNLOCK fileNumber ( COMMA recordRange )?
    ;

lineInputStmt
    : LINE_INPUT markedFileNumber COMMA variableName
    ;

variableName
    : expression
    ;

widthStmt
    : WIDTH markedFileNumber COMMA lineWidth
    ;

lineWidth
    : integerExpression
    ;

printMethod
    : PRINT
    ;

printStmt
    : PRINT markedFileNumber COMMA outputList?
    ;

// Print "x" (a form's or report's own Print method)
unqualifiedObjectPrintStmt
    : printMethod outputList?
    ;

outputList
    : outputItem+
    ;

outputItem
    : outputClause charPosition?
    | charPosition
    ;

outputClause
    : spcClause
    | tabClause
    | outputExpression
    ;

charPosition
    : SEMICOLON
    | COMMA
    ;

outputExpression
    : expression
    ;

spcClause
    : SPC LPAREN spcNumber RPAREN
    ;

spcNumber
    : expression
    ;

tabClause
    : TAB tabNumberClause?
    ;

tabNumberClause
    : LPAREN tabNumber RPAREN
    ;

tabNumber
    : expression
    ;

writeStmt
    : WRITE markedFileNumber COMMA outputList?
    ;

inputStmt
    : INPUT markedFileNumber COMMA inputList
    ;

inputList
    : inputVariable ( COMMA inputVariable )*
    ;

inputVariable
    : expression
    ;

putStmt
    : PUT fileNumber COMMA recordNumber? COMMA data
    ;

recordNumber
    : expression
    ;

data
    : expression
    ;

getStmt
    : GET fileNumber COMMA recordNumber? COMMA variable
    ;

variable
    : expression
    ;

constStmt
    : visibility? CONST constSubStmt ( COMMA constSubStmt )*
    ;

constSubStmt
    : identifier asTypeClause? EQ expression
    ;

// Declare [PtrSafe] Sub|Function name Lib "dll" [Alias "entry"] [(args)] [As type]
declareStmt
    : visibility? DECLARE PTRSAFE? ( SUB | FUNCTION ) foreignIdentifier LIB STRINGLITERAL ( ALIAS STRINGLITERAL )? argList? asTypeClause?
    ;

argList
    : LPAREN ( arg ( COMMA arg )* )? RPAREN
    ;

arg
    : OPTIONAL? ( BYVAL | BYREF )? PARAMARRAY? identifier ( LPAREN RPAREN )? asTypeClause? argDefaultValue?
    ;

argDefaultValue
    : EQ expression
    ;

// DefInt A-Z, DefStr S
defDirective
    : defType letterSpec ( COMMA letterSpec )*
    ;

defType
    : DEFBOOL | DEFBYTE | DEFINT | DEFLNG | DEFLNGLNG | DEFLNGPTR | DEFCUR | DEFSNG | DEFDBL | DEFDATE | DEFSTR | DEFOBJ | DEFVAR
    ;

letterSpec
    : universalLetterRange
    | letterRange
    | singleLetter
    ;

singleLetter
    : IDENTIFIER
    ;

// A-Z
universalLetterRange
    : IDENTIFIER MINUS IDENTIFIER
    ;

letterRange
    : singleLetter MINUS singleLetter
    ;

doLoopStmt
    : DO ( ( WHILE | UNTIL ) expression )? endOfStatement
      block
      LOOP ( ( WHILE | UNTIL ) expression )?
    ;

enumerationStmt
    : visibility? ENUM identifier endOfStatement
      enumerationStmt_Constant*
      END_ENUM
    ;

enumerationStmt_Constant
    : identifier ( EQ expression )? endOfStatement
    ;

endStmt
    : END
    ;

eraseStmt
    : ERASE lExpression ( COMMA lExpression )*
    ;

errorStmt
    : ERROR expression
    ;

eventStmt
    : visibility? EVENT identifier argList?
    ;

exitStmt
    : EXIT ( DO | FOR | FUNCTION | PROPERTY | SUB )
    ;

forEachStmt
    : FOR EACH lExpression IN expression endOfStatement
      block
      NEXT expression?
    ;

forNextStmt
    : FOR lExpression EQ expression TO expression stepStmt? endOfStatement
      block
      NEXT expression?
    ;

stepStmt
    : STEP expression
    ;

functionStmt
    : visibility? STATIC? FUNCTION functionName argList? asTypeClause? endOfStatement
      block
      END_FUNCTION
    ;

functionName
    : identifier
    ;

goSubStmt
    : GOSUB expression
    ;

goToStmt
    : GOTO expression
    ;

// Block If: the line after Then ends (or holds only a comment).
ifStmt
    : IF booleanExpression THEN endOfLine endOfStatement?
      block
      elseIfBlock*
      elseBlock?
      END_IF
    ;

elseIfBlock
    : ELSEIF booleanExpression THEN endOfStatement? block
    ;

elseBlock
    : ELSE endOfStatement? block
    ;

// If x Then y [Else z], all on one line
singleLineIfStmt
    : ifWithNonEmptyThen
    | ifWithEmptyThen
    ;

ifWithNonEmptyThen
    : IF booleanExpression THEN listOrLabel singleLineElseClause?
    ;

ifWithEmptyThen
    : IF booleanExpression THEN emptyThenStatement? singleLineElseClause
    ;

singleLineElseClause
    : ELSE listOrLabel?
    ;

// If x Then 100 (a line number: GoTo 100), or statements separated by colons
listOrLabel
    : lineNumberLabel ( COLON sameLineStatement? )*
    | COLON? sameLineStatement ( COLON sameLineStatement? )*
    ;

sameLineStatement
    : mainBlockStmt
    ;

emptyThenStatement
    : COLON+
    ;

booleanExpression
    : expression
    ;

implementsStmt
    : IMPLEMENTS lExpression
    ;

letStmt
    : LET? lExpression EQ expression
    ;

lsetStmt
    : LSET lExpression EQ expression
    ;

// On [Local] Error GoTo label|line|0|-1, On [Local] Error Resume Next
onErrorStmt
    : ON LOCAL? ERROR ( GOTO expression | RESUME NEXT )
    ;

onGoToStmt
    : ON expression GOTO expression ( COMMA expression )*
    ;

onGoSubStmt
    : ON expression GOSUB expression ( COMMA expression )*
    ;

propertyGetStmt
    : visibility? STATIC? PROPERTY_GET functionName argList? asTypeClause? endOfStatement
      block
      END_PROPERTY
    ;

propertySetStmt
    : visibility? STATIC? PROPERTY_SET subroutineName argList? endOfStatement
      block
      END_PROPERTY
    ;

propertyLetStmt
    : visibility? STATIC? PROPERTY_LET subroutineName argList? endOfStatement
      block
      END_PROPERTY
    ;

raiseEventStmt
    : RAISEEVENT identifier ( LPAREN eventArgumentList? RPAREN )?
    ;

eventArgumentList
    : eventArgument ( COMMA eventArgument )*
    ;

eventArgument
    : BYVAL? expression
    ;

redimStmt
    : REDIM PRESERVE? redimDeclarationList
    ;

redimDeclarationList
    : redimVariableDeclaration ( COMMA redimVariableDeclaration )*
    ;

// arr(1 To n) is an index expression whose argument is a bounds pair
redimVariableDeclaration
    : lExpression asTypeClause?
    ;

// Mid(s, start[, length]) = value
midStatement
    : modeSpecifier LPAREN argumentList RPAREN EQ expression
    ;

modeSpecifier
    : ( MID | MIDB ) typeHint?
    ;

integerExpression
    : expression
    ;

callStmt
    : CALL lExpression
    | lExpression argumentList
    ;

resumeStmt
    : RESUME ( NEXT | expression )?
    ;

returnStmt
    : RETURN
    ;

rsetStmt
    : RSET lExpression EQ expression
    ;

stopStmt
    : STOP
    ;

nameStmt
    : NAME expression AS expression
    ;

selectCaseStmt
    : SELECT CASE selectExpression endOfStatement
      caseClause*
      caseElseClause?
      END_SELECT
    ;

selectExpression
    : expression
    ;

caseClause
    : CASE rangeClause ( COMMA rangeClause )* endOfStatement block
    ;

caseElseClause
    : CASE ELSE endOfStatement? block
    ;

// Case 1 To 5, Case Is > 3, Case "a"
rangeClause
    : IS? comparisonOperator expression
    | selectStartValue TO selectEndValue
    | expression
    ;

selectStartValue
    : expression
    ;

selectEndValue
    : expression
    ;

setStmt
    : SET lExpression EQ expression
    ;

subStmt
    : visibility? STATIC? SUB subroutineName argList? endOfStatement
      block
      END_SUB
    ;

subroutineName
    : identifier
    ;

// Type Name ... End Type
udtDeclaration
    : visibility? TYPE untypedIdentifier endOfStatement
      udtMemberList
      END_TYPE
    ;

udtMemberList
    : ( udtMember endOfStatement )+
    ;

udtMember
    : reservedNameMemberDeclaration
    | untypedNameMemberDeclaration
    ;

untypedNameMemberDeclaration
    : untypedIdentifier optionalArrayClause
    ;

reservedNameMemberDeclaration
    : ( statementKeyword | markerKeyword ) optionalArrayClause
    ;

optionalArrayClause
    : arrayDim? asTypeClause
    ;

arrayDim
    : LPAREN boundsList? RPAREN
    ;

boundsList
    : dimSpec ( COMMA dimSpec )*
    ;

dimSpec
    : lowerBound? upperBound
    ;

lowerBound
    : constantExpression TO
    ;

upperBound
    : constantExpression
    ;

constantExpression
    : expression
    ;

variableStmt
    : ( DIM | STATIC | visibility ) variableListStmt
    ;

variableListStmt
    : variableSubStmt ( COMMA variableSubStmt )*
    ;

variableSubStmt
    : WITHEVENTS? identifier arrayDim? asTypeClause?
    ;

whileWendStmt
    : WHILE expression endOfStatement
      block
      WEND
    ;

withStmt
    : WITH expression endOfStatement
      block
      END_WITH
    ;

// The drawing methods of forms and reports, written unqualified.
// Line [[Step] (x1, y1)] - [Step] (x2, y2) [, color] [, B[F]]
lineSpecialForm
    : LINE ( STEP? tuple )? MINUS STEP? tuple ( COMMA expression? )? ( COMMA lineSpecialFormOption )?
    ;

// Circle [Step] (x, y), radius [, color [, start [, end [, aspect]]]]
circleSpecialForm
    : CIRCLE STEP? tuple COMMA expression ( COMMA expression? )*
    ;

// Scale [(x1, y1) - (x2, y2)]
scaleSpecialForm
    : SCALE ( tuple MINUS tuple )?
    ;

// PSet [Step] (x, y) [, color]
pSetSpecialForm
    : PSET STEP? tuple ( COMMA expression )?
    ;

tuple
    : LPAREN expression COMMA expression RPAREN
    ;

// B or BF
lineSpecialFormOption
    : IDENTIFIER
    ;

// A member name after . or !: any word, keywords included (.Select, .End(xlUp), .Name, .Print).
unrestrictedIdentifier
    : identifier
    | statementKeyword
    | markerKeyword
    ;

legalLabelIdentifier
    : IDENTIFIER
    | keyword
    ;

identifier
    : typedIdentifier
    | untypedIdentifier
    ;

untypedIdentifier
    : identifierValue
    ;

typedIdentifier
    : untypedIdentifier typeHint
    ;

identifierValue
    : IDENTIFIER
    | keyword
    | foreignName
    ;

foreignName
    : L_SQUARE_BRACKET foreignIdentifier R_SQUARE_BRACKET
    ;

foreignIdentifier
    : FOREIGN_TEXT
    | identifier
    ;

asTypeClause
    : AS NEW? type fieldLength?
    ;

baseType
    : BOOLEAN | BYTE | CURRENCY | DATE | DECIMAL | DOUBLE | INTEGER | LONG | LONGLONG | LONGPTR | SINGLE | STRING | VARIANT | ANY
    ;

comparisonOperator
    : LT | LEQ | GT | GEQ | EQ | NEQ | IS | LIKE
    ;

// The operand forms that take no operators: the type after New, the operands of TypeOf ... Is ...
complexType
    : lExpression                                   # ctLExpr
    | literalExpression                             # ctLiteralExpr
    | builtInType                                   # ctBuiltInTypeExpr
    | LPAREN expression RPAREN                      # ctParenthesizedExpr
    | TYPEOF complexType IS complexType             # ctTypeofexpr
    | NEW complexType                               # ctNewExpr
    | markedFileNumber                              # ctMarkedFileNumberExpr
    ;

// String * 10
fieldLength
    : MULT ( numberLiteral | identifierValue )
    ;

statementLabelDefinition
    : combinedLabels
    | identifierStatementLabel
    | standaloneLineNumberLabel
    ;

// ErrHandler:
identifierStatementLabel
    : legalLabelIdentifier COLON
    ;

standaloneLineNumberLabel
    : lineNumberLabel COLON?
    ;

combinedLabels
    : lineNumberLabel identifierStatementLabel
    ;

lineNumberLabel
    : numberLiteral
    ;

numberLiteral
    : NUMBERLITERAL
    | HEXLITERAL
    | OCTLITERAL
    ;

type
    : baseType ( LPAREN RPAREN )?
    | complexType ( LPAREN RPAREN )?
    ;

typeHint
    : TYPEHINT
    ;

visibility
    : PRIVATE
    | PUBLIC
    | FRIEND
    | GLOBAL
    ;

// VBA operator precedence, highest first.
expression
    : lExpression                                                   # lExpr
    | literalExpression                                             # literalExpr
    | LPAREN expression RPAREN                                      # parenthesizedExpr
    | TYPEOF complexType IS complexType                             # typeofexpr
    | NEW complexType                                               # newExpr
    | markedFileNumber                                              # markedFileNumberExpr
    | builtInType                                                   # builtInTypeExpr
    | expression POW expression                                     # powOp
    | ( MINUS | PLUS ) expression                                   # unaryMinusOp
    | expression ( MULT | DIV ) expression                          # multOp
    | expression INTDIV expression                                  # intDivOp
    | expression MOD expression                                     # modOp
    | expression ( PLUS | MINUS ) expression                        # addOp
    | expression AMPERSAND expression                               # concatOp
    | expression ( EQ | NEQ | LT | GT | LEQ | GEQ | LIKE | IS ) expression  # relationalOp
    | NOT expression                                                # logicalNotOp
    | expression AND expression                                     # logicalAndOp
    | expression OR expression                                      # logicalOrOp
    | expression XOR expression                                     # logicalXorOp
    | expression EQV expression                                     # logicalEqvOp
    | expression IMP expression                                     # logicalImpOp
    ;

literalExpression
    : STRINGLITERAL
    | DATELITERAL
    | numberLiteral
    | literalIdentifier
    ;

literalIdentifier
    : booleanLiteralIdentifier
    | objectLiteralIdentifier
    | variantLiteralIdentifier
    ;

booleanLiteralIdentifier
    : TRUE
    | FALSE
    ;

objectLiteralIdentifier
    : NOTHING
    ;

variantLiteralIdentifier
    : EMPTYKEYWORD
    | NULL
    ;

// Names, member accesses and calls. Debug.Print takes its output list here, as Print's syntax is its own.
lExpression
    : lExpression DOT printMethod outputList?                       # objectPrintExpr
    | lExpression LPAREN argumentList RPAREN                        # indexExpr
    | lExpression whiteSpace LPAREN argumentList RPAREN             # whitespaceIndexExpr
    | lExpression DOT unrestrictedIdentifier                        # memberAccessExpr
    | lExpression dictionaryAccess unrestrictedIdentifier           # dictionaryAccessExpr
    | ME                                                            # instanceExpr
    | identifier                                                    # simpleNameExpr
    | DOT unrestrictedIdentifier                                    # withMemberAccessExpr
    | dictionaryAccess unrestrictedIdentifier                       # withDictionaryAccessExpr
    ;

dictionaryAccess
    : EXCLAMATIONPOINT
    ;

builtInType
    : baseType
    | OBJECT
    ;

// Every argument, the first included, is a direct child: Foo(a, , c) has three.
argumentList
    : argument ( COMMA argument )*
    ;

requiredArgument
    : argument
    ;

argument
    : namedArgument
    | positionalArgument
    | missingArgument
    ;

positionalArgument
    : argumentExpression
    ;

namedArgument
    : unrestrictedIdentifier ASSIGN argumentExpression
    ;

missingArgument
    :
    ;

argumentExpression
    : BYVAL? expression
    | addressOfExpression
    | lowerBoundArgumentExpression TO upperBoundArgumentExpression
    ;

lowerBoundArgumentExpression
    : expression
    ;

upperBoundArgumentExpression
    : expression
    ;

addressOfExpression
    : ADDRESSOF expression
    ;

// Words with a meaning in some statements that are also ordinary names (Name, Text, Open, Date, ...).
keyword
    : ACCESS | ALIAS | APPEND | BASE | BEGIN | BINARY | CIRCLE | CLASS | CLOSE | COMPARE | DATABASE | DATE
    | ERROR | EXPLICIT | GET | INPUT | LEN | LIB | LINE | LOCAL | LOCK | MID | MIDB | MODULE | NAME | OBJECT
    | OPEN | OUTPUT | PROPERTY | PSET | PTRSAFE | PUT | RANDOM | READ | RESET | SCALE | SEEK | SHARED | SPC
    | STEP | STRING | TAB | TEXT | UNLOCK | VERSION | WIDTH | WRITE
    ;

// Reserved words used inside statements and expressions; names only after . or !
markerKeyword
    : ADDRESSOF | AND | ANY | AS | BOOLEAN | BYREF | BYTE | BYVAL | CURRENCY | DECIMAL | DOUBLE | EACH | EMPTYKEYWORD
    | EQV | FALSE | IMP | IN | INTEGER | IS | LIKE | LONG | LONGLONG | LONGPTR | ME | MOD | NEW | NOT | NOTHING
    | NULL | OPTIONAL | OR | PARAMARRAY | PRESERVE | SINGLE | THEN | TO | TRUE | TYPEOF | UNTIL | VARIANT
    | WITHEVENTS | XOR
    ;

// Reserved words that begin statements; names only after . or !
statementKeyword
    : ATTRIBUTE | CALL | CASE | CONST | DECLARE | DEFBOOL | DEFBYTE | DEFCUR | DEFDATE | DEFDBL | DEFINT
    | DEFLNG | DEFLNGLNG | DEFLNGPTR | DEFOBJ | DEFSNG | DEFSTR | DEFVAR | DIM | DO | ELSE | ELSEIF | END
    | ENUM | ERASE | EVENT | EXIT | FOR | FRIEND | FUNCTION | GLOBAL | GOSUB | GOTO | IF | IMPLEMENTS | LET
    | LOOP | LSET | NEXT | ON | OPTION | PRINT | PRIVATE | PUBLIC | RAISEEVENT | REDIM | RESUME | RETURN
    | RSET | SELECT | SET | STATIC | STOP | SUB | TYPE | WEND | WHILE | WITH
    ;

endOfLine
    : NEWLINE
    | commentOrAnnotation
    | remComment
    ;

endOfStatement
    : individualNonEOFEndOfStatement+
    ;

individualNonEOFEndOfStatement
    : endOfLine
    | COLON
    ;

commentOrAnnotation
    : annotationList
    | comment
    ;

remComment
    : REM commentBody?
    ;

comment
    : SINGLEQUOTE commentBody?
    ;

commentBody
    : COMMENT_TEXT
    ;

// '@Name args annotations are read as ordinary comments (the lexer keeps a comment's text whole);
// these rules give their shape for a lexer that splits them.
annotationList
    : SINGLEQUOTE annotation+ commentBody?
    ;

annotation
    : AT_SIGN annotationName annotationArgList?
    ;

annotationName
    : unrestrictedIdentifier
    ;

annotationArgList
    : annotationArg ( COMMA annotationArg )*
    | LPAREN annotationArg ( COMMA annotationArg )* RPAREN
    ;

annotationArg
    : expression
    ;

// A line continuation and whitespace are hidden tokens; these rules name them for a parser that reads them.
mandatoryLineContinuation
    : LINE_CONTINUATION
    ;

whiteSpace
    : ( WS | LINE_CONTINUATION )+
    ;
