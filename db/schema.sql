-- The UIS database: the six tables that the components' SQL names, and the two first users.
CREATE TABLE CourseInformationTable (
	idColumn varchar(20) PRIMARY KEY,
	nameColumn varchar(100),
	creditColumn int,
	deptColumn varchar(100),
	descColumn varchar(1000)
);
CREATE TABLE LectureInformationTable (
	lectureIdColumn varchar(100) PRIMARY KEY,
	courseIdColumn varchar(20),
	yearColumn varchar(10),
	semesterColumn varchar(10),
	minimumColumn int,
	maximumColumn int,
	studentNumberColumn int,
	professorIdColumn varchar(20)
);
CREATE TABLE ProfessorInformationTable (
	idColumn varchar(20) PRIMARY KEY,
	nameColumn varchar(100),
	deptColumn varchar(100),
	SSNColumn varchar(20)
);
CREATE TABLE StudentInformationTable (
	idColumn varchar(20) PRIMARY KEY,
	nameColumn varchar(100),
	deptColumn varchar(100),
	SSNColumn varchar(20)
);
CREATE TABLE LectureTakingInformationTable (
	lectureTakingIdColumn varchar(150) PRIMARY KEY,
	studentIdColumn varchar(20),
	lectureIdColumn varchar(100),
	gradeColumn varchar(10)
);
CREATE TABLE UserInformationTable (
	userIdColumn varchar(20) PRIMARY KEY,
	passwordColumn varchar(50)
);
-- 학사 담당자 (H...) and 수강 담당자 (G...).
INSERT INTO UserInformationTable (userIdColumn, passwordColumn) VALUES ('H0001', 'haksa');
INSERT INTO UserInformationTable (userIdColumn, passwordColumn) VALUES ('G0001', 'sugang');
